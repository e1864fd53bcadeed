/*
 * Empty subclass whose distinct runtime type lets click handlers recognise the pause button.
 */
using UnityEngine;

public class PauseButton : BaseButton
{

}
