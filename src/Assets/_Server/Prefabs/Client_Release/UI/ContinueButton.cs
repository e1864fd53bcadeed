/*
 * BaseButton subclass that adds only an empty public constructor to it.
 */
using UnityEngine;

public class ContinueButton : BaseButton
{
    public ContinueButton()
    {

    }
}
