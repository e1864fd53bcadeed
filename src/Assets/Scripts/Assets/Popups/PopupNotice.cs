/*
 * Lazily created single notice panel: the Singletone getter builds and Inits it on first use,
 * finding the panel by its scene path, and Active shows text either looked up through DataManager
 * or given directly. Clicking OK, or escape, hides the panel and then runs the callback stored by
 * the last Active call, if there is one.
 */
using UnityEngine;

public class PopupNotice
{
    static PopupNotice popupNotice = null;

    Transform trsf_popupNotice = null;
    UILabel lbl_notice = null;
    BaseButton button = null;

    OnEvent on_event = null;

    public PopupNotice()
    {
    }

    public static PopupNotice Singletone
    {
        get
        {
            if (popupNotice == null)
            {
                popupNotice = new PopupNotice();
                popupNotice.Init();
            }
            return popupNotice;
        }
    }

    public void Init()
    {
        trsf_popupNotice = GameObject.Find("UI Root/Pages/Panel_Warnning").transform;
        trsf_popupNotice.gameObject.SetActive(false);

        lbl_notice = trsf_popupNotice.Find("label").GetComponent<UILabel>();

        button = new BaseButton();
        button.Init(trsf_popupNotice.Find("Button_OK"), OnClick);
        button.RegisterEscapeEvent();
    }

    public void Uninit()
    {
        if (button != null)
            button.Uninit();
        button = null;

        on_event = null;

        trsf_popupNotice = null;
        lbl_notice = null;
    }

    public void Active(Enums.Text param_text, OnEvent param_on_event = null)
    {
        trsf_popupNotice.gameObject.SetActive(true);
        // Each Active replaces the stored callback, so passing none clears any earlier one.
        on_event = param_on_event;

        lbl_notice.text = DataManager.Singleton.GetText(param_text);
    }
    public void Active(string param_text, OnEvent param_on_event = null)
    {
        trsf_popupNotice.gameObject.SetActive(true);
        on_event = param_on_event;

        lbl_notice.text = param_text;
    }

    public void Deactive()
    {
        trsf_popupNotice.gameObject.SetActive(false);
    }

    public void OnClick(BaseButton sender, CustomEventArgs args)
    {
        // Compares the exact runtime type, so a sender that is a BaseButton subclass would be
        // ignored; the plain OK button created in Init passes.
        if (sender.GetType().Equals(typeof(BaseButton)))
        {
            Deactive();
            if (on_event != null)
                on_event();
        }
    }
}
