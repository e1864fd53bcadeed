// Stand-in for NGUI (Tasharen's UI kit from the asset store): a small working replacement with the members
// the game calls. Widgets keep what they show; a button runs its onClick delegates when the host taps it.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public int depth = 0;
}

public class UIWidget : MonoBehaviour
{
    public int depth = 0;
    public int width = 100;
    public int height = 100;

    // 가장 가까운 부모의 UIPanel, 없으면 최상위 오브젝트에 붙인다
    public UIPanel panel
    {
        get
        {
            Transform trsf = transform;
            while (true)
            {
                UIPanel[] panels = trsf.gameObject.GetComponents<UIPanel>();
                if (panels.Length > 0)
                    return panels[0];
                if (trsf.parent == null)
                    return trsf.gameObject.AddComponent<UIPanel>();
                trsf = trsf.parent;
            }
        }
    }

    public Vector4 drawingDimensions
    {
        get { return new Vector4(-width / 2f, -height / 2f, width / 2f, height / 2f); }
    }
}

public class UILabel : UIWidget
{
    public string text;
}

public class UISprite : UIWidget
{
    public string spriteName;
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
}

public class UISlider : MonoBehaviour
{
    float m_value = 0f;

    public float value
    {
        get { return m_value; }
        set { m_value = Math.Clamp(value, 0f, 1f); }
    }
}

public class UIButton : MonoBehaviour
{
    public string normalSprite;
    public GameObject tweenTarget;
    public List<EventDelegate> onClick = new List<EventDelegate>();

    void Awake()
    {
        if (tweenTarget == null)
            tweenTarget = gameObject;
    }

    // 호스트가 누를 때 (NGUI 의 UICamera 가 하듯)
    public void OnClick()
    {
        foreach (EventDelegate del in onClick.ToArray())
            del.Execute();
    }
}

public class EventDelegate
{
    public class Parameter
    {
        public object value;
    }

    readonly MonoBehaviour m_target;
    readonly MethodInfo m_method;
    public Parameter[] parameters;

    public EventDelegate(MonoBehaviour p_target, string p_method_name)
    {
        m_target = p_target;
        m_method = p_target.GetType().GetMethod(p_method_name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        parameters = new Parameter[m_method.GetParameters().Length];
    }

    public bool Execute()
    {
        object[] args = Array.ConvertAll(parameters, p => p != null ? p.value : null);
        m_method.Invoke(m_target, BindingFlags.DoNotWrapExceptions, null, args, null);
        return true;
    }
}
