/*
 * Adds nothing to BaseButton; Main's OnClick recognises it by its exact type.
 */
using UnityEngine;

public class ButtonPlay : BaseButton
{
}
