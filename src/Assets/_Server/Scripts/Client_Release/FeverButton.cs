/*
 * Fever button whose OnClickSound override has an empty body.
 */
using UnityEngine;
using Enums;

public class ButtonFever : BaseButton
{
    public ButtonFever()
    {

    }

    public override void OnClickSound() 
    {
        //base audio off
    }
}
