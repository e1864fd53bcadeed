/*
 * Ingredient button used on the game page: Init caches the Background sprite, NormalToFever puts
 * the bread sprite on a button, and FeverToNormal restores the sprite that matches the ButtonArgs
 * ingredient passed at Init.
 */
using UnityEngine;

public class MaterialButton : BaseButton
{
    #region FIELD
    UISprite sprt_btn;
    #endregion

    #region FUNCTION
    public override void Init(Transform trsf_btn_param, OnClickEvent onClickEvent_param, CustomEventArgs eventArgs_param)
    {
        base.Init(trsf_btn_param, onClickEvent_param, eventArgs_param);

        sprt_btn = trsf_btn.Find("Background").GetComponent<UISprite>();
    }
    public override void Uninit()
    {
        sprt_btn = null;

        base.Uninit();
    }

    /// <summary>
    /// Left empty; the game page's click handler plays a stacking sound chosen by ingredient
    /// instead.
    /// </summary>
    public override void OnClickSound()
    {

    }

    public void NormalToFever()
    {
        uiBtn.normalSprite = "btn_bread";
    }

    public void FeverToNormal()
    {
        // eventArgs is the ButtonArgs given at Init; if it is missing, of another type, or its
        // ingredient matches no branch, the sprite is left unchanged.
        ButtonArgs btn_arg = eventArgs as ButtonArgs;
        if (btn_arg != null)
        {
            if (btn_arg.mat == Enums.Mat.Bread)
            {
                uiBtn.normalSprite = "btn_bread";
            }
            else if (btn_arg.mat == Enums.Mat.Cheese)
            {
                uiBtn.normalSprite = "btn_cheese";
            }
            else if (btn_arg.mat == Enums.Mat.Laitue)
            {
                uiBtn.normalSprite = "btn_laitue";
            }
            else if (btn_arg.mat == Enums.Mat.Onion)
            {
                uiBtn.normalSprite = "btn_onion";
            }
            else if (btn_arg.mat == Enums.Mat.Patty)
            {
                uiBtn.normalSprite = "btn_patty";
            }
            else if (btn_arg.mat == Enums.Mat.Tomato)
            {
                uiBtn.normalSprite = "btn_tomato";
            }
        }
    }
    #endregion
}
