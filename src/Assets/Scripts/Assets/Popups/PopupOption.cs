/*
 * Runs the options popup. Init hides it and wires the BGM, effects and close buttons to OnClick,
 * and Active shows it and draws both toggles from GameData. A click either flips the saved flag
 * and redraws, or closes the popup. Uninit drops the buttons, so Draw and OnClick need Init again
 * before use.
 */
using UnityEngine;

public class PopupOption
{
    Transform trsf_popup = null;

    ButtonOnOff btn_bgm = null;
    ButtonOnOff btn_fxm = null;
    BaseButton btn_close = null;

    public PopupOption()
    {
    }

    public void Init(Transform param_trsf_popup)
    {
        trsf_popup = param_trsf_popup;
        // The popup starts hidden, whatever its state in the scene.
        trsf_popup.gameObject.SetActive(false);

        btn_bgm = new ButtonOnOff();
        btn_bgm.Init(trsf_popup.Find("Button_Bgm"), OnClick, null);

        btn_fxm = new ButtonOnOff();
        btn_fxm.Init(trsf_popup.Find("Button_Fxm"), OnClick, null);

        btn_close = new BaseButton();
        btn_close.Init(trsf_popup.Find("Button_Close"), OnClick);
        // Only the close button joins the back-key list, so the back key reaches this popup
        // through that button.
        btn_close.RegisterEscapeEvent();
    }

    public void Uninit()
    {
        if (btn_bgm != null)
            btn_bgm.Uninit();
        btn_bgm = null;

        if (btn_fxm != null)
            btn_fxm.Uninit();
        btn_fxm = null;

        if (btn_close != null)
            btn_close.Uninit();
        btn_close = null;

        trsf_popup = null;
    }

    public void Active()
    {
        trsf_popup.gameObject.SetActive(true);
        Draw();
    }

    public void Deactive()
    {
        trsf_popup.gameObject.SetActive(false);
    }

    public void Draw()
    {
        btn_bgm.Draw(DataManager.Singleton.GameData.isBgmOn);
        btn_fxm.Draw(DataManager.Singleton.GameData.isFxmOn);
    }

    public void OnClick(BaseButton sender, CustomEventArgs args)
    {
        // Senders are matched by reference to the fields, so a click from any other button does
        // nothing.
        if (sender == btn_bgm)
        {
            // 배경음악 On/Off (저장, 볼륨)
            DataManager.Singleton.GameData.isBgmOn = !DataManager.Singleton.GameData.isBgmOn;
            Draw();
        }
        else if (sender == btn_fxm)
        {
            // 효과음 On/Off (저장)
            DataManager.Singleton.GameData.isFxmOn = !DataManager.Singleton.GameData.isFxmOn;
            Draw();
        }
        else if (sender == btn_close)
        {
            Deactive();
        }
    }
}
