// Stand-in for the Unity engine's assets, saved settings, sound and animation (UnityEngine):
// no renderer, sound device or animation clips. Resources reads files from Resources/ beside the program,
// PlayerPrefs keeps ints in a file there, AudioSource keeps its state, Animator hands the ints it is set to the host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly string[] s_text_extensions = { ".txt", ".json", ".bytes", ".xml", ".csv" };

        public static Object Load(string p_path)
        {
            return Load(p_path, typeof(Object));
        }

        // 없으면 null
        public static Object Load(string p_path, Type p_type)
        {
            string full_path = Path.Combine(AppContext.BaseDirectory, "Resources", p_path);
            string dir = Path.GetDirectoryName(full_path);
            if (Directory.Exists(dir) == false)
                return null;

            foreach (string file in Directory.GetFiles(dir, Path.GetFileName(full_path) + ".*"))
            {
                Object asset;
                if (Array.IndexOf(s_text_extensions, Path.GetExtension(file).ToLowerInvariant()) >= 0)
                    asset = new TextAsset(File.ReadAllText(file));
                else
                    asset = new Texture2D(0, 0);
                asset.name = Path.GetFileName(p_path);
                if (p_type.IsInstanceOfType(asset))
                    return asset;
            }
            return null;
        }
    }

    public class TextAsset : Object
    {
        readonly string m_text;

        public TextAsset(string p_text)
        {
            m_text = p_text;
        }

        public override string ToString()
        {
            return m_text;
        }
    }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    // 픽셀은 그리지 않는다 (렌더러 없음)
    public class Texture2D : Texture
    {
        public Texture2D(int p_width, int p_height)
        {
            width = p_width;
            height = p_height;
        }

        /// <summary>
        /// Does nothing, so captures stay blank; Unity copies pixels from the active render target.
        /// </summary>
        public void ReadPixels(Rect p_source, int p_dest_x, int p_dest_y)
        {
        }

        public void Apply()
        {
        }
    }

    public static class PlayerPrefs
    {
        static readonly string s_path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
        static Dictionary<string, int> s_prefs = null;

        static Dictionary<string, int> Prefs
        {
            get
            {
                if (s_prefs == null)
                {
                    s_prefs = File.Exists(s_path) ? JsonSerializer.Deserialize<Dictionary<string, int>>(File.ReadAllText(s_path)) : new Dictionary<string, int>();
                }
                return s_prefs;
            }
        }

        public static bool HasKey(string p_key)
        {
            return Prefs.ContainsKey(p_key);
        }

        public static int GetInt(string p_key)
        {
            int value;
            return Prefs.TryGetValue(p_key, out value) ? value : 0;
        }

        public static void SetInt(string p_key, int p_value)
        {
            Prefs[p_key] = p_value;
            // The file is rewritten on every SetInt, whereas Unity keeps changes in memory until
            // PlayerPrefs.Save or quitting.
            File.WriteAllText(s_path, JsonSerializer.Serialize(s_prefs));
        }

        public static void DeleteAll()
        {
            Prefs.Clear();
            File.Delete(s_path);
        }
    }

    public class AudioClip : Object
    {
    }

    // 소리 장치 없음: 상태만 가진다, 클립이 없으면 재생되지 않는다
    public class AudioSource : Behaviour
    {
        bool m_is_playing = false;
        bool m_is_paused = false;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool isPlaying { get { return m_is_playing && m_is_paused == false; } }

        public void Play()
        {
            m_is_playing = clip != null;
            m_is_paused = false;
        }

        public void Stop()
        {
            m_is_playing = false;
            m_is_paused = false;
        }

        public void Pause()
        {
            m_is_paused = m_is_playing;
        }

        public void UnPause()
        {
            m_is_paused = false;
        }
    }

    // 애니메이션 클립 없음: 받은 값만 전한다
    public class Animator : Behaviour
    {
        // 호스트 전용 (Unity API 아님): 정수 파라미터가 설정될 때 불린다
        public Action<string, int> onSetInteger;

        public void SetInteger(string p_name, int p_value)
        {
            if (onSetInteger != null)
                onSetInteger(p_name, p_value);
        }

        /// <summary>
        /// SetTrigger and Play do nothing here, whereas in Unity they drive the Animator's state
        /// machine.
        /// </summary>
        public void SetTrigger(string p_name)
        {
        }

        public void Play(string p_state_name)
        {
        }
    }
}
