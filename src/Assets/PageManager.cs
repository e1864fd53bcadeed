/*
 * Owns every page and switches between them. The first read of Singleton builds the manager, and
 * its Init creates and initialises the Logo, Main, Game and Result pages. Each page looks up its
 * panel in the scene, so that first read must happen after the UI is loaded. ChangePage
 * deactivates the current page before activating the next. Update forwards to the current page
 * only.
 */
using UnityEngine;
using System.Collections.Generic;

public class PageManager
{
    static PageManager singleton = null;
    public static PageManager Singleton
    {
        get
        {
            if (singleton == null)
            {
                singleton = new PageManager();
                // The field is assigned before Init, so a page that reads Singleton during its own
                // Init gets this instance rather than building another.
                singleton.Init();
            }

            return singleton;
        }
    }

    private Dictionary<Enums.Page, IPage> dic_page;
    
    private IPage cur_page;
    public IPage curPage
    {
        get { return cur_page; }
    }

    public void Init()
    {
        dic_page = new Dictionary<Enums.Page, IPage>();
        {
            Logo tmp_page = new Logo();
            tmp_page.Init();
            dic_page.Add(Enums.Page.Logo, tmp_page);
        }
        {
            Main tmp_page = new Main();
            tmp_page.Init();
            dic_page.Add(Enums.Page.Main, tmp_page);
        }
        {
            MainGame tmp_page = new MainGame();
            tmp_page.Init();
            dic_page.Add(Enums.Page.Game, tmp_page);
        }
        {
            GameResult tmp_page = new GameResult();
            tmp_page.Init();
            dic_page.Add(Enums.Page.Result, tmp_page);
        }
    }

    public void Uninit()
    {
        foreach (KeyValuePair<Enums.Page, IPage> page in dic_page)
        {
            page.Value.Uninit();
        }
        dic_page.Clear();
    }

    public void Update()
    {
        if (cur_page != null)
        {
            cur_page.Update();
        }
    }

    public void ChangePage(Enums.Page nextPage)
    {
        if (cur_page != null)
        {
            cur_page.Deactive();
        }
        // Throws KeyNotFoundException for a page that Init did not register. The old page is
        // already deactivated by then.
        cur_page = dic_page[nextPage]; // Page Change
        cur_page.Active();
    }
}
