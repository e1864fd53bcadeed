/*
 * Wraps a button transform so clicks and escape presses reach one delegate with stored event args.
 * Init finds or adds a UIButton whose onClick calls OnClick on GameManager.Singleton with this
 * button's GameObject, and registers this instance's OnClick with GameManager.BtnManager. Uninit
 * undoes both registrations and the escape registration and clears every reference, so the object
 * needs a new Init before further use.
 */
using UnityEngine;

public class BaseButton 
{
    protected Transform trsf_btn;
    private OnClickEvent onClickEvent;
    protected CustomEventArgs eventArgs;
    protected UIButton uiBtn;

    public virtual void Init(Transform trsf_btn_param, OnClickEvent onClickEvent_param, CustomEventArgs eventArgs_param = null)
    {
        this.trsf_btn = trsf_btn_param;
        this.onClickEvent = onClickEvent_param;
        this.eventArgs = eventArgs_param;
        this.uiBtn = trsf_btn.GetComponent<UIButton>();

        if( this.uiBtn == null )
        {
            this.uiBtn = trsf_btn.gameObject.AddComponent<UIButton>();
        }

        this.RegisterOnClickEvent();
    }

    public virtual void Uninit()
    {
        this.UnRegisterOnClickEvent();
        this.UnRegisterEscapteEvent();
        this.trsf_btn = null;
        this.onClickEvent = null;
        this.eventArgs = null;
        this.uiBtn = null;
    }

    public void SetActive(bool param_active)
    {
        this.trsf_btn.gameObject.SetActive(param_active);
    }

    public bool IsActive()
    {
        return this.trsf_btn.gameObject.activeInHierarchy;
    }

    /// <summary>
    /// Sound plays before the delegate; clicks from other GameObjects, or with no delegate set, are
    /// ignored.
    /// </summary>
    public void OnClick(GameObject sendor)
    {
        if( sendor == this.trsf_btn.gameObject && this.onClickEvent != null )
        {
            this.OnClickSound();
            this.onClickEvent(this, this.eventArgs);
        }
    }

    /// <summary>
    /// Escape acts as a click only while the button is active in the hierarchy; the result reports
    /// that activity even when no delegate is set.
    /// </summary>
    public bool OnEscape()
    {
        bool isActivated = this.trsf_btn.gameObject.activeInHierarchy;

        if (this.trsf_btn.gameObject.activeInHierarchy && this.onClickEvent != null)
        {
            this.OnClickSound();
            this.onClickEvent(this, this.eventArgs);
        }

        return isActivated;
    }

    private void RegisterOnClickEvent()
    {
        // Parameter slot 0 carries this button's GameObject, which OnClick later compares against
        // the sender.
        EventDelegate e = new EventDelegate(GameManager.Singleton, "OnClick");
        EventDelegate.Parameter param = new EventDelegate.Parameter();
        param.value = trsf_btn.gameObject;
        e.parameters.SetValue(param, 0);
        this.uiBtn.onClick.Add(e);

        GameManager.BtnManager.RegisterOnClickEventHandler(OnClick);
    }

    private void UnRegisterOnClickEvent()
    {
        // Clear drops every onClick entry on the UIButton, not just the one added in Init.
        this.uiBtn.onClick.Clear();
        GameManager.BtnManager.UnRegisterOnClickEventHandler(OnClick);
    }

    public void RegisterEscapeEvent()
    {
        EscapeManager.instance.RegisterEscapeEvent(this);
    }

    public void UnRegisterEscapteEvent()
    {
        EscapeManager.instance.UnregisterEscapeEvent(this);
    }

    public virtual void OnClickSound()
    {
        SoundManager.Singleton.Play(Enums.Sound.UI버튼, 1f, false);    
    }

    public int GetPanelDepth()
    {
        // Both depth getters need a UISprite on the tweenTarget.
        return uiBtn.tweenTarget.GetComponent<UISprite>().panel.depth;
    }

    public int GetDepth()
    {
        return uiBtn.tweenTarget.GetComponent<UISprite>().depth;
    }
}
