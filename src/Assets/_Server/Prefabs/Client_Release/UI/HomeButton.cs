/*
 * BaseButton subclass that adds only an empty public constructor to it.
 */
using UnityEngine;

public class HomeButton : BaseButton
{
    public HomeButton()
    {

    }
}
