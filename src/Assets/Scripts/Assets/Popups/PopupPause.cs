/*
 * Pause panel for the game page: Active shows it and pauses background music and one effect sound,
 * and Deactive reverses both. A single OnClick serves both buttons and tells them apart by runtime
 * type: continue hides the panel and sets the game page's isStart so its Update resumes, while
 * home may first show a reward ad and then returns to the main page.
 */
using UnityEngine;

public class PopupPause
{
    Transform trsf_pause = null;

    ContinueButton cont_btn = null;
    HomeButton home_btn = null;

    public PopupPause()
    {
    }

    public void Init()
    {
        trsf_pause = GameObject.Find("UI Root/Pages/Panel_Pause").transform;
        trsf_pause.gameObject.SetActive(false);

        cont_btn = new ContinueButton();
        cont_btn.Init(trsf_pause.Find("Button_Retry"), OnClick);
        // Only the continue button is registered for escape, so escape resumes the game rather
        // than leaving it.
        cont_btn.RegisterEscapeEvent();


        home_btn = new HomeButton();
        home_btn.Init(trsf_pause.Find("Button_Home"), OnClick);
    }

    public void Uninit()
    {
        if (cont_btn != null)
            cont_btn.Uninit();
        cont_btn = null;

        if (home_btn != null)
            home_btn.Uninit();
        home_btn = null;

        trsf_pause = null;
    }



    public void Active()
    {
        trsf_pause.gameObject.SetActive(true);
        SoundManager.Singleton.SetPauseBGM(true);
        SoundManager.Singleton.SetPauseFXM(true, Enums.Sound.피버준비);
    }

    public void Deactive()
    {
        trsf_pause.gameObject.SetActive(false);
        SoundManager.Singleton.SetPauseBGM(false);
        SoundManager.Singleton.SetPauseFXM(false, Enums.Sound.피버준비);
    }



    public void OnClick(BaseButton sendor, CustomEventArgs args)
    {
        if(sendor.GetType().Equals(typeof(ContinueButton)) == true)
        {
            MainGame page_game = PageManager.Singleton.curPage as MainGame;
            // If the current page is not MainGame, the click does nothing and the panel stays
            // open.
            if(page_game != null)
            {
                Deactive();
                page_game.isStart = true;
            }
        }
        else if(sendor.GetType().Equals(typeof(HomeButton)) == true)
        {
            //광고 제거가 안되었으면 VideoAd 노출
            if (DataManager.Singleton.GameData.playCount >= MainGame.PLAY_COUNT_FOR_AD_SHOW && DataManager.Singleton.GameData.isRemoveAds == false)
            {
                AdsManager.instance.ShowRewardAd("");
            }
            Deactive();
            PageManager.Singleton.ChangePage(Enums.Page.Main);
        }
    }
}
