/*
 * Keeps click handlers and calls every one, in registration order, with the clicked object.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ButtonManager
{
    List<Action<GameObject>> list_handler = new List<Action<GameObject>>();

    public void RegisterOnClickEventHandler(Action<GameObject> p_handler)
    {
        list_handler.Add(p_handler);
    }

    public void UnRegisterOnClickEventHandler(Action<GameObject> p_handler)
    {
        list_handler.Remove(p_handler);
    }

    // 눌린 오브젝트를 모든 버튼에 전한다 (각 버튼은 자기 오브젝트만 처리)
    public void OnClick(GameObject p_sender)
    {
        // The copy lets a handler register or unregister during the loop without breaking the
        // enumeration.
        foreach (Action<GameObject> handler in list_handler.ToArray())
        {
            handler(p_sender);
        }
    }
}
