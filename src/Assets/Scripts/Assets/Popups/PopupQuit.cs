/*
 * Runs the quit popup. Init hides it and wires OK and Cancel to OnClick, and Active shows it. OK
 * quits the application, and Cancel hides the popup again.
 */
using UnityEngine;

public class PopupQuit
{
    Transform trsf_popup = null;

    BaseButton btn_ok = null;
    BaseButton btn_cancel = null;

    public PopupQuit()
    {
    }

    public void Init(Transform param_trsf_popup)
    {
        trsf_popup = param_trsf_popup;
        // The popup starts hidden, whatever its state in the scene.
        trsf_popup.gameObject.SetActive(false);

        btn_ok = new BaseButton();
        btn_ok.Init(trsf_popup.Find("Button_OK"), OnClick);

        btn_cancel = new BaseButton();
        btn_cancel.Init(trsf_popup.Find("Button_Cancel"), OnClick);
        // Only Cancel joins the back-key list, so the back key is offered to Cancel and never to
        // OK.
        btn_cancel.RegisterEscapeEvent();
    }

    public void Uninit()
    {
        if (btn_ok != null)
            btn_ok.Uninit();
        btn_ok = null;

        if (btn_cancel != null)
            btn_cancel.Uninit();
        btn_cancel = null;

        trsf_popup = null;
    }

    public void Active()
    {
        trsf_popup.gameObject.SetActive(true);
    }

    public void Deactive()
    {
        trsf_popup.gameObject.SetActive(false);
    }

    public void OnClick(BaseButton sender, CustomEventArgs args)
    {
        if (sender == btn_ok)
        {
            // 게임 종료
            Application.Quit();
        }
        else if (sender == btn_cancel)
        {
            Deactive();
        }
    }
}
