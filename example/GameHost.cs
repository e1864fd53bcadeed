/*
 * Runs the game without a Unity player. Load creates the root managers, routes the main game
 * panel's Animator integers into queued animation events, runs one frame and prints the screen.
 * Run parses one command, acts through EngineHost and prints the visible UI after each recognized
 * command. Frame delivers the queued events before it advances the engine by FRAME_TIME, so an
 * event queued during one frame fires at the start of the next.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// 호스트 : Unity 와 씬이 하던 일 (씬의 루트 오브젝트, 애니메이션 이벤트, 탭, 뒤로 가기 키, 프레임)
/// 명령 : tap PATH, back, wait SECONDS, pause, resume
/// </summary>
public class GameHost
{
    #region CONST
    public const float FRAME_TIME = 1f / 30f;
    const string PAGES = "UI Root/Pages";
    #endregion

    #region FIELD
    TextWriter m_output;
    AnimationEvent m_ani_event = null;

    // 다음 프레임에 보낼 애니메이션 이벤트
    List<string> m_list_ani_event = new List<string>();
    #endregion

    public GameHost(TextWriter p_output)
    {
        m_output = p_output;
    }

    // 씬의 루트 오브젝트를 올리고 첫 프레임을 돌린다
    public void Load()
    {
        new GameObject("GameManager").AddComponent<GameManager>();

        GameObject sound_manager = new GameObject("SoundManager");
        sound_manager.AddComponent<AudioSource>();
        sound_manager.AddComponent<SoundManager>();

        // Panel_MainGame must already exist under PAGES at this point, or the next line throws.
        GameObject main_game = GameObject.Find(PAGES + "/Panel_MainGame");
        m_ani_event = main_game.AddComponent<AnimationEvent>();
        // This is an assignment, so it replaces any earlier handler, and every SetInteger on this
        // Animator then reaches OnSetInteger.
        main_game.GetComponent<Animator>().onSetInteger = OnSetInteger;

        Frame();
        PrintScreen();
    }

    public void Run(string p_command)
    {
        // Splitting into at most two parts keeps spaces inside a tap path: "tap A/Button Start"
        // gives "tap" and "A/Button Start". An empty line gives one empty word and reaches the
        // usage text.
        string[] words = p_command.Trim().Split(' ', 2);
        float seconds;

        if (words[0] == "tap" && words.Length == 2)
        {
            Tap(words[1]);
        }
        else if (words[0] == "back")
        {
            EngineHost.PressKey(KeyCode.Escape);
            Frame();
        }
        else if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
        {
            // Rounds to the nearest whole frame count. wait 1 gives 30 frames, while wait 0.01
            // gives 0.3, which rounds to 0, so no frame runs. A negative value also runs none.
            for (int i = (int)Math.Round(seconds / FRAME_TIME); i > 0; i--)
            {
                Frame();
            }
        }
        else if (words[0] == "pause" || words[0] == "resume")
        {
            EngineHost.SendApplicationPause(words[0] == "pause");
        }
        else
        {
            m_output.WriteLine("commands: tap PATH, back, wait SECONDS, pause, resume");
            return;
        }

        PrintScreen();
    }

    // 한 프레임 (1/30 초), 애니메이션 이벤트는 설정된 다음 프레임에
    public void Frame()
    {
        // Copying and clearing first means events queued while these run wait for the next frame
        // instead of joining this loop.
        string[] arr_event = m_list_ani_event.ToArray();
        m_list_ani_event.Clear();
        foreach (string ani_event in arr_event)
        {
            m_ani_event.OnAniEvent(ani_event);
        }

        EngineHost.Frame(FRAME_TIME);
    }

    void Tap(string p_path)
    {
        GameObject target = EngineHost.Find(PAGES + "/" + p_path);
        UIButton[] arr_btn = target != null ? target.GetComponents<UIButton>() : new UIButton[0];

        // Only the first UIButton on the object is clicked, and a button that is hidden (itself or
        // any parent inactive) is refused.
        if (arr_btn.Length == 0)
        {
            m_output.WriteLine(string.Format("no button at {0}", p_path));
        }
        else if (target.activeInHierarchy == false)
        {
            m_output.WriteLine(string.Format("{0} is not on screen", p_path));
        }
        else
        {
            arr_btn[0].OnClick();
        }
    }

    // 애니메이션 클립이 보낼 이벤트
    void OnSetInteger(string p_name, int p_value)
    {
        // Only these value pairs queue events. The fever cases queue the button change before
        // fever_ani_end, and Frame delivers them in that order.
        if (p_name == "TimeOverFlag" && p_value == 2)
        {
            m_list_ani_event.Add("timeover");
        }
        else if (p_name == "FeverFlag" && p_value == 1)
        {
            m_list_ani_event.Add("btn_change_to_fever");
            m_list_ani_event.Add("fever_ani_end");
        }
        else if (p_name == "FeverFlag" && p_value == 3)
        {
            m_list_ani_event.Add("btn_change_to_normal");
            m_list_ani_event.Add("fever_ani_end");
        }
    }

    #region DRAW
    // 화면에 보이는 오브젝트 : 경로와 라벨, 스프라이트, 슬라이더, 버튼
    void PrintScreen()
    {
        m_output.WriteLine("-- screen --");
        PrintChildren(GameObject.Find(PAGES).transform, string.Empty);
    }

    void PrintChildren(Transform p_trsf, string p_path)
    {
        for (int i = 0; i < p_trsf.childCount; i++)
        {
            Transform child = p_trsf.GetChild(i);
            // Skipping an inactive child also skips its whole subtree, so only objects active in
            // the hierarchy print.
            if (child.gameObject.activeSelf == false)
                continue;

            string path = p_path + child.gameObject.name;
            string shown = Shown(child);
            // Null marks an empty container, while a leaf prints even when it has nothing to show.
            if (shown != null)
                m_output.WriteLine(path + shown);

            PrintChildren(child, path + "/");
        }
    }

    // 보여주는 것이 없으면 null
    static string Shown(Transform p_trsf)
    {
        GameObject obj = p_trsf.gameObject;
        string shown = string.Empty;
        foreach (UILabel label in obj.GetComponents<UILabel>())
            shown += label.text != null ? string.Format("  \"{0}\"", label.text) : string.Empty;
        foreach (UISprite sprite in obj.GetComponents<UISprite>())
            shown += sprite.spriteName != null ? "  sprite " + sprite.spriteName : string.Empty;
        foreach (UITexture texture in obj.GetComponents<UITexture>())
            shown += texture.mainTexture != null ? "  texture " + texture.mainTexture.name : string.Empty;
        foreach (UISlider slider in obj.GetComponents<UISlider>())
            shown += "  slider " + slider.value.ToString("0.00", CultureInfo.InvariantCulture);
        foreach (UIButton button in obj.GetComponents<UIButton>())
            shown += "  [button" + (button.normalSprite != null ? " " + button.normalSprite : string.Empty) + "]";

        // An object with children and no widgets gives null and is left out. A leaf with no
        // widgets gives an empty string and prints as a bare path.
        if (shown.Length == 0 && p_trsf.childCount > 0)
            return null;
        return shown;
    }
    #endregion
}
