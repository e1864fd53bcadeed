/*
 * Button with ON and OFF children that are found in Init after the base setup. Draw must follow
 * Init and shows exactly one of the two children for the given flag. The code matches
 * ButtonRankToday and ButtonRankTotal, so only the type tells them apart.
 */
using UnityEngine;

public class ButtonRankWeek : BaseButton
{
    Transform trsf_on;
    Transform trsf_off;

    public override void Init(Transform trsf_btn_param, OnClickEvent onClickEvent_param, CustomEventArgs eventArgs_param)
    {
        base.Init(trsf_btn_param, onClickEvent_param, eventArgs_param);
        trsf_on = trsf_btn.Find("ON");
        trsf_off = trsf_btn.Find("OFF");
    }

    public override void Uninit()
    {
        base.Uninit();
        trsf_on = null;
        trsf_off = null;
    }
    
    public void Draw(bool param_is_on)
    {
        trsf_on.gameObject.SetActive(param_is_on);
        trsf_off.gameObject.SetActive(!param_is_on);
    }
}
