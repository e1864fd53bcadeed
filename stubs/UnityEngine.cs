// Stand-in for the Unity engine (UnityEngine): not the engine, a plain scene of objects, components,
// frames and coroutines that lets the game's scripts run on .NET. No scene file is loaded, so every
// lookup finds the named object or component, creating it where missing. EngineHost is the host's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Only a GameObject is destroyed here, and at once; passing a component does nothing in this
    /// stub, whereas Unity removes that component and holds every destroy until after the current
    /// Update loop.
    /// </summary>
    public class Object
    {
        public string name { get; set; }

        public static void Destroy(Object obj)
        {
            GameObject game_object = obj as GameObject;
            if (game_object == null || game_object.m_destroyed)
                return;
            game_object.transform.Detach();
            game_object.MarkDestroyed();
        }

        /// <summary>
        /// Only a GameObject can be cloned here; Unity also accepts a component and clones it
        /// together with its object.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject clone = (original as GameObject).Clone(null);
            clone.name = original.name + "(Clone)";
            clone.CallAwake();
            return clone as T;
        }
    }

    public sealed class GameObject : Object
    {
        readonly Transform m_transform;
        internal readonly List<Component> m_components = new List<Component>();
        bool m_active_self = true;
        internal bool m_destroyed = false;

        public GameObject(string p_name)
        {
            name = p_name;
            m_transform = new Transform();
            m_transform.m_game_object = this;
            EngineHost.s_roots.Add(m_transform);
        }

        public Transform transform { get { return m_transform; } }
        public bool activeSelf { get { return m_active_self; } }
        public bool activeInHierarchy
        {
            get { return m_active_self && (m_transform.parent == null || m_transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// This stub only stores the flag; Unity also calls OnEnable or OnDisable on the object's
        /// behaviours when its activity changes.
        /// </summary>
        public void SetActive(bool p_value)
        {
            m_active_self = p_value;
        }

        /// <summary>
        /// A missing path is created here instead of giving null as Unity does, and inactive
        /// objects are found too, which Unity's GameObject.Find skips.
        /// </summary>
        public static GameObject Find(string p_path)
        {
            return EngineHost.Lookup(null, p_path, true).gameObject;
        }

        /// <summary>
        /// A missing component is added and returned in this stub; Unity returns null.
        /// </summary>
        public T GetComponent<T>() where T : Component, new()
        {
            foreach (Component component in m_components)
            {
                if (component is T)
                    return (T)component;
            }
            return AddComponent<T>();
        }

        public T[] GetComponents<T>() where T : Component
        {
            List<T> list = new List<T>();
            foreach (Component component in m_components)
            {
                if (component is T)
                    list.Add((T)component);
            }
            return list.ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            EngineHost.Call(component, "Awake");
            return component;
        }

        void Attach(Component p_component)
        {
            p_component.m_game_object = this;
            m_components.Add(p_component);
            if (p_component is MonoBehaviour)
                EngineHost.s_behaviours.Add((MonoBehaviour)p_component);
        }

        internal void MarkDestroyed()
        {
            m_destroyed = true;
            foreach (Component component in m_components)
            {
                if (component is MonoBehaviour)
                    ((MonoBehaviour)component).StopAllCoroutines();
            }
            EngineHost.s_behaviours.RemoveAll(b => b.gameObject == this);
            foreach (Transform child in m_transform.m_children)
                child.gameObject.MarkDestroyed();
        }

        // 자식과 컴포넌트까지 복제한다 (필드 복사)
        internal GameObject Clone(Transform p_parent)
        {
            GameObject clone = new GameObject(name);
            if (p_parent != null)
                clone.transform.SetParent(p_parent);
            clone.m_active_self = m_active_self;
            clone.transform.localPosition = transform.localPosition;
            foreach (Component component in m_components)
            {
                Component copy = (Component)Activator.CreateInstance(component.GetType());
                for (Type type = component.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        field.SetValue(copy, field.GetValue(component));
                }
                if (component is Behaviour)
                    ((Behaviour)copy).enabled = ((Behaviour)component).enabled;
                clone.Attach(copy);
            }
            foreach (Transform child in m_transform.m_children)
                child.gameObject.Clone(clone.transform);
            return clone;
        }

        internal void CallAwake()
        {
            foreach (Component component in m_components)
                EngineHost.Call(component, "Awake");
            foreach (Transform child in m_transform.m_children)
                child.gameObject.CallAwake();
        }
    }

    public class Component : Object
    {
        internal GameObject m_game_object;

        public GameObject gameObject { get { return m_game_object; } }
        public Transform transform { get { return m_game_object.transform; } }

        public T GetComponent<T>() where T : Component, new()
        {
            return m_game_object.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        internal Transform m_parent = null;
        internal readonly List<Transform> m_children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Transform parent { get { return m_parent; } }
        public int childCount { get { return m_children.Count; } }

        public Transform GetChild(int p_index)
        {
            return m_children[p_index];
        }

        /// <summary>
        /// A missing child path is created in this stub rather than giving null as in Unity.
        /// </summary>
        public Transform Find(string p_path)
        {
            return EngineHost.Lookup(this, p_path, true);
        }

        internal void Detach()
        {
            if (m_parent != null)
                m_parent.m_children.Remove(this);
            else
                EngineHost.s_roots.Remove(this);
            m_parent = null;
        }

        internal void SetParent(Transform p_parent)
        {
            Detach();
            m_parent = p_parent;
            p_parent.m_children.Add(this);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool m_started = false;

        public Coroutine StartCoroutine(IEnumerator p_routine)
        {
            Coroutine coroutine = new Coroutine(this, p_routine);
            EngineHost.s_coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }

        public void StopCoroutine(Coroutine p_routine)
        {
            p_routine.m_finished = true;
            EngineHost.s_coroutines.Remove(p_routine);
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine coroutine in EngineHost.s_coroutines.FindAll(c => c.m_owner == this))
                StopCoroutine(coroutine);
        }
    }

    public class Coroutine
    {
        internal readonly MonoBehaviour m_owner;
        readonly IEnumerator m_routine;
        internal bool m_finished = false;
        internal bool m_end_of_frame = false;
        int m_frame;
        double m_resume_time;

        internal Coroutine(MonoBehaviour p_owner, IEnumerator p_routine)
        {
            m_owner = p_owner;
            m_routine = p_routine;
        }

        internal bool IsDue
        {
            get { return !m_end_of_frame && EngineHost.s_frame > m_frame && EngineHost.s_time >= m_resume_time; }
        }

        // 다음 yield 까지 실행한다
        internal void Step()
        {
            if (m_routine.MoveNext() == false || m_finished)
            {
                m_finished = true;
                EngineHost.s_coroutines.Remove(this);
                return;
            }
            WaitForSeconds wait = m_routine.Current as WaitForSeconds;
            m_frame = EngineHost.s_frame;
            m_resume_time = EngineHost.s_time + (wait != null ? wait.m_seconds : 0);
            m_end_of_frame = m_routine.Current is WaitForEndOfFrame;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float m_seconds;

        public WaitForSeconds(float p_seconds)
        {
            m_seconds = p_seconds;
        }
    }

    public class WaitForEndOfFrame
    {
    }

    public enum KeyCode
    {
        Escape,
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode p_key)
        {
            return EngineHost.s_keys_down.Contains(p_key);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Application
    {
        internal static bool s_quit = false;

        public static void Quit()
        {
            s_quit = true;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1080 by 1920 in this stub; Unity reports the real screen or window
        /// size.
        /// </summary>
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
    }

    public static class Debug
    {
        public static void Log(object p_message)
        {
            Console.WriteLine(p_message);
        }
    }

    public static class Random
    {
        static readonly System.Random s_random = new System.Random();

        // max 는 포함하지 않는다
        public static int Range(int p_min, int p_max)
        {
            return p_min < p_max ? s_random.Next(p_min, p_max) : p_min;
        }
    }

    public static class Mathf
    {
        public static float Lerp(float p_a, float p_b, float p_t)
        {
            return p_a + (p_b - p_a) * Math.Clamp(p_t, 0f, 1f);
        }

        public static int CeilToInt(float p_value)
        {
            return (int)Math.Ceiling(p_value);
        }

        public static float Min(float p_a, float p_b)
        {
            return Math.Min(p_a, p_b);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float p_x, float p_y, float p_z)
        {
            x = p_x; y = p_y; z = p_z;
        }
    }

    public struct Vector4
    {
        public float x, y, z, w;

        public Vector4(float p_x, float p_y, float p_z, float p_w)
        {
            x = p_x; y = p_y; z = p_z; w = p_w;
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float p_x, float p_y, float p_width, float p_height)
        {
            x = p_x; y = p_y; width = p_width; height = p_height;
        }
    }

    // 호스트 전용 (Unity API 아님): 프레임 진행, 앱 일시정지, 키 입력, 종료 확인
    public static class EngineHost
    {
        internal static readonly List<Transform> s_roots = new List<Transform>();
        internal static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        internal static readonly HashSet<KeyCode> s_keys_down = new HashSet<KeyCode>();
        internal static int s_frame = 0;
        internal static double s_time = 0;
        static readonly Dictionary<string, MethodInfo> s_methods = new Dictionary<string, MethodInfo>();

        public static bool hasQuit { get { return Application.s_quit; } }

        // 한 프레임: Start, Update, 코루틴, 프레임 끝 코루틴
        public static void Frame(float p_delta_time)
        {
            s_frame++;
            s_time += p_delta_time;
            Time.deltaTime = p_delta_time;

            List<MonoBehaviour> behaviours = s_behaviours.FindAll(IsRunning);
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.m_started == false && IsRunning(behaviour))
                {
                    behaviour.m_started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (IsRunning(behaviour))
                    Call(behaviour, "Update");
            }
            foreach (Coroutine coroutine in s_coroutines.FindAll(c => c.IsDue))
            {
                if (coroutine.m_finished == false)
                    coroutine.Step();
            }
            foreach (Coroutine coroutine in s_coroutines.FindAll(c => c.m_end_of_frame))
            {
                if (coroutine.m_finished == false)
                    coroutine.Step();
            }
            s_keys_down.Clear();
        }

        // 다음 프레임 동안 눌린 키
        public static void PressKey(KeyCode p_key)
        {
            s_keys_down.Add(p_key);
        }

        public static void SendApplicationPause(bool p_pause)
        {
            foreach (MonoBehaviour behaviour in s_behaviours.FindAll(IsRunning))
                Call(behaviour, "OnApplicationPause", p_pause);
        }

        // 없는 오브젝트를 만들지 않는 검색, 없으면 null
        public static GameObject Find(string p_path)
        {
            Transform trsf = Lookup(null, p_path, false);
            return trsf != null ? trsf.gameObject : null;
        }

        internal static Transform Lookup(Transform p_from, string p_path, bool p_create)
        {
            Transform cur = p_from;
            foreach (string name in p_path.Split('/'))
            {
                List<Transform> list = cur != null ? cur.m_children : s_roots;
                Transform next = list.Find(t => t.gameObject.name == name);
                if (next == null)
                {
                    if (p_create == false)
                        return null;
                    next = new GameObject(name).transform;
                    if (cur != null)
                        next.SetParent(cur);
                }
                cur = next;
            }
            return cur;
        }

        static bool IsRunning(MonoBehaviour p_behaviour)
        {
            return p_behaviour.enabled && p_behaviour.gameObject.m_destroyed == false && p_behaviour.gameObject.activeInHierarchy;
        }

        internal static void Call(Component p_component, string p_method, params object[] p_args)
        {
            string key = p_component.GetType().FullName + "." + p_method;
            MethodInfo method;
            if (s_methods.TryGetValue(key, out method) == false)
            {
                method = p_component.GetType().GetMethod(p_method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                s_methods[key] = method;
            }
            if (method != null)
                method.Invoke(p_component, BindingFlags.DoNotWrapExceptions, null, p_args, null);
        }
    }
}
