/*
 * Lazily created reward panel showing up to two amounts, bread and coke. The instance getter
 * builds and Inits it on first use; Active takes a dictionary keyed by the bread and coke
 * constants, shows only the icons whose key is present and writes their amounts with group
 * separators, and the OK button or escape hides it.
 */
using UnityEngine;
using System.Collections.Generic;
public class PopupReward
{
    static PopupReward m_instance = null;

    /// <summary>
    /// Dictionary keys that Active looks for; any other key in the reward is ignored.
    /// </summary>
    const string key_bread = "bread";
    const string key_coke = "coke";

    Transform trsf_popup = null;
    Transform trsf_bread = null;
    Transform trsf_coke = null;

    BaseButton btn_ok = null;

    UILabel lbl_coke = null;
    UILabel lbl_bread = null;

    public PopupReward()
    {
    }

    public static PopupReward instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new PopupReward();
                m_instance.Init();
            }
            return m_instance;
        }
    }

    public void Init()
    {
        trsf_popup = GameObject.Find("UI Root/Pages/Panel_Reward").transform;
        trsf_popup.gameObject.SetActive(false);
        btn_ok = new BaseButton();
        btn_ok.Init(trsf_popup.Find("Popup/Button_OK"), OnClick);
        btn_ok.RegisterEscapeEvent();

        trsf_bread = trsf_popup.Find("Popup/Icon_Bread");
        trsf_coke = trsf_popup.Find("Popup/Icon_Coke");

        lbl_bread = trsf_bread.Find("Label").GetComponent<UILabel>();
        lbl_coke = trsf_coke.Find("Label").GetComponent<UILabel>();

    }

    public void Uninit()
    {
        if (btn_ok != null)
            btn_ok.Uninit();
        btn_ok = null;

        lbl_bread = null;
        lbl_coke = null;

        trsf_bread = null;
        trsf_coke = null;
        trsf_popup = null;
    }
    public void Active(Dictionary<string, int> param_reward)
    {
        trsf_popup.gameObject.SetActive(true);
        // An icon whose key is absent is hidden, and its label keeps its old text, which is then
        // not visible.
        trsf_bread.gameObject.SetActive(param_reward.ContainsKey(key_bread));
        trsf_coke.gameObject.SetActive(param_reward.ContainsKey(key_coke));

        if (param_reward.ContainsKey(key_bread))
        {
            // N0 formats with group separators and no decimals, e.g. 12500 becomes 12,500 under an
            // English culture.
            lbl_bread.text = string.Format("{0:N0}", param_reward[key_bread]);
        }
        if (param_reward.ContainsKey(key_coke))
        {
            lbl_coke.text = string.Format("{0:N0}", param_reward[key_coke]);
        }
    }
    public void Deactive()
    {
        trsf_popup.gameObject.SetActive(false);
    }

    public void OnClick(BaseButton sender, CustomEventArgs args)
    {
        if(sender == btn_ok)
        {
            Deactive();
        }
    }
}
