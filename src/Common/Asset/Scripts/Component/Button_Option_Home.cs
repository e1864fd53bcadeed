/*
 * Adds nothing to BaseButton; only its distinct type sets it apart.
 */
using UnityEngine;

public class ButtonOptionHome : BaseButton
{
}
