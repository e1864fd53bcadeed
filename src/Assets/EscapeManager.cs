/*
 * Lazily created singleton that holds the buttons answering the back key. OnEscape offers the
 * press to them top-first; if none accepts it, OnEscape calls ActiveQuit on the current page when
 * that page is Main.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class EscapeManager
{
    static EscapeManager m_instance = null;
    public static EscapeManager instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new EscapeManager();
            }
            return m_instance;
        }
    }

    List<BaseButton> list_btn = new List<BaseButton>();

    public void RegisterEscapeEvent(BaseButton p_btn)
    {
        list_btn.Add(p_btn);
    }

    public void UnregisterEscapeEvent(BaseButton p_btn)
    {
        list_btn.Remove(p_btn);
    }

    // 뒤로 가기 : 맨 위의 버튼부터 (패널 깊이, 깊이, 나중에 등록된 순)
    public void OnEscape()
    {
        // Reversing before the stable sort puts the later registration first among buttons with
        // equal panel depth and widget depth.
        List<BaseButton> list_order = Enumerable.Reverse(list_btn)
            .OrderByDescending(btn => btn.GetPanelDepth())
            .ThenByDescending(btn => btn.GetDepth())
            .ToList();

        foreach (BaseButton btn in list_order)
        {
            if (btn.OnEscape() == true)
            {
                return;
            }
        }

        // 받은 버튼이 없으면 메인에서 종료 팝업
        Main page_main = PageManager.Singleton.curPage as Main;
        if (page_main != null)
        {
            page_main.ActiveQuit();
        }
    }
}
