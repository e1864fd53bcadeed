/*
 * Forwards animation event names to the current page, only when it is MainGame.
 */
using UnityEngine;

public class AnimationEvent : MonoBehaviour 
{
    public void OnAniEvent(string p_event)
    {
        MainGame page = PageManager.Singleton.curPage as MainGame;
        if (page != null)
        {
            page.OnAniEvent(p_event);
        }
    }
}
