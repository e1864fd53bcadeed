/*
 * Continue-or-quit popup: Init hides the panel and wires its OK and Home buttons to the two
 * callbacks the owner supplies, Active shows it with the Ads or NoAds badge chosen by the
 * remove-ads flag, and each click only forwards to its callback, leaving hiding the panel to the
 * owner.
 */
using UnityEngine;
public class PopupContinue
{
    Transform trsf_popup = null;

    BaseButton btn_ok = null;
    BaseButton btn_cancel = null;

    OnEvent event_ok = null;
    OnEvent event_cancel = null;

    public PopupContinue()
    {
    }

    public void Init(Transform param_trsf_popup, OnEvent param_event_ok, OnEvent param_event_cancel)
    {
        trsf_popup = param_trsf_popup;
        trsf_popup.gameObject.SetActive(false);

        event_ok = param_event_ok;
        event_cancel = param_event_cancel;

        btn_ok = new BaseButton();
        btn_ok.Init(trsf_popup.Find("Button_OK"), OnClickBtnOk);

        btn_cancel  = new BaseButton();
        btn_cancel.Init(trsf_popup.Find("Button_Home"), OnClickBtnCancel);
        // The Home button, which fires the cancel callback, is the one registered for the escape
        // key.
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

        event_ok = null;
        event_cancel = null;

        trsf_popup = null;
    }
    
    public void Active()
    {
        trsf_popup.gameObject.SetActive(true);
        // Exactly one of the two badges is shown: Ads when ads are not removed, NoAds when they
        // are.
        trsf_popup.Find("Button_OK/Ads").gameObject.SetActive(!DataManager.Singleton.GameData.isRemoveAds);
        trsf_popup.Find("Button_OK/NoAds").gameObject.SetActive(DataManager.Singleton.GameData.isRemoveAds);
    }

    public void Deactive()
    {
        trsf_popup.gameObject.SetActive(false);
    }

    public void OnClickBtnOk(BaseButton p_sender, CustomEventArgs p_args)
    {
        if(event_ok != null)
            event_ok();
    }

    public void OnClickBtnCancel(BaseButton sender, CustomEventArgs args)
    {
        if (event_cancel != null)
            event_cancel();
    }
}
