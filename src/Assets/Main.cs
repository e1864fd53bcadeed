/*
 * Shows the main menu page. Init finds Panel_Main, sets up the option and quit popups and routes
 * the Play and Option buttons to OnClick, then caches the two best-record labels. Active shows the
 * panel, fills those labels from DataManager, turns the banner ad on and plays the menu BGM.
 * Deactive hides the panel and the banner. Play moves to the Game page, and Option opens the
 * option popup. ActiveQuit lets other code open the quit popup.
 */
using UnityEngine;

public class Main : IPage
{
    // 정의
    Transform trsf_main;

    public PopupOption popup_option;
    PopupQuit popup_quit;

    // 점수 그리기
    UILabel lbl_best_score;
    UILabel lbl_best_count;

    // 초기화
    public void Init()
    {
        trsf_main = GameObject.Find("UI Root/Pages/Panel_Main").transform;
        trsf_main.gameObject.SetActive(false);

        popup_option = new PopupOption();
        popup_option.Init(trsf_main.Find("Popup_Option"));

        popup_quit = new PopupQuit();
        popup_quit.Init(trsf_main.Find("Popup_quit"));

        {
            // These buttons live only in local variables, so OnClick tells them apart by runtime
            // type rather than by reference.
            ButtonPlay buttonPlay = new ButtonPlay();
            buttonPlay.Init(trsf_main.Find("Btn_Play"), OnClick);
        }
        {
            ButtonOption buttonOption = new ButtonOption();
            buttonOption.Init(trsf_main.Find("Btn_Option"), OnClick);
        }
        lbl_best_score = trsf_main.Find("Score/Best_Score/label_Score").GetComponent<UILabel>();
        lbl_best_count = trsf_main.Find("Score/Best_Burger/label_Count").GetComponent<UILabel>();
    }

    public void Uninit()
    {
        lbl_best_score = null;
        lbl_best_count = null;

        if(popup_option != null)
        {
            popup_option.Uninit();
        }
        popup_option = null;

        if(popup_quit != null)
        {
            popup_quit.Uninit();
        }
        popup_quit = null;

        trsf_main = null;
    }

    public void Active()
    {
        trsf_main.gameObject.SetActive(true);
        Draw();

        // 광고 세팅
        AdsManager.instance.SetBanner(true);

        //사운드
        SoundManager.Singleton.Play(Enums.Sound.BGM);
    }
    
    public void ActiveQuit()
    {
        popup_quit.Active();
    }

    public void Deactive()
    {
        trsf_main.gameObject.SetActive(false);
        AdsManager.instance.SetBanner(false);
    }

    public void OnClick(BaseButton sendor, CustomEventArgs args)
    {
        // Uses exact type equality, so a subclass of ButtonPlay or ButtonOption would match
        // neither branch.
        if (sendor.GetType().Equals(typeof(ButtonPlay)))
        {
            PageManager.Singleton.ChangePage(Enums.Page.Game);
        }
        else if (sendor.GetType().Equals(typeof(ButtonOption)))
        {
            popup_option.Active();
        }
    }

    public void Update()
    {

    }

    public void Draw()
    {
        // N0 adds group separators for the current culture, for example 12345 becomes "12,345".
        lbl_best_score.text = string.Format("{0:N0}", DataManager.Singleton.GameData.bestScore);
        lbl_best_count.text = string.Format("{0:N0}", DataManager.Singleton.GameData.bestBurgerCount);
    }


}
