/*
 * Shows the logo page and then moves on to the main menu. Active shows Panel_Logo and starts a
 * five-second coroutine on GameManager that changes to Main. Tapping the background sprite changes
 * to Main earlier. Deactive hides the panel and stops the timer.
 */
using UnityEngine;
using System.Collections;

public class Logo : IPage
{
    //정의
    Transform trsf_logo;
    BaseButton buttonMenu;

    //초기화
    public void Init()
    {
        trsf_logo = GameObject.Find("UI Root/Pages/Panel_Logo").transform;
        trsf_logo.gameObject.SetActive(false);

        buttonMenu = new BaseButton();
        buttonMenu.Init(trsf_logo.Find("Sprite_Bg"), OnClick);
    }
    public void Uninit()
    {
        if (buttonMenu != null)
            buttonMenu.Uninit();
        buttonMenu = null;

        trsf_logo = null;
    }

    // 전환
    public void Active()
    {
        trsf_logo.gameObject.SetActive(true);
        GameManager.Singleton.StartCoroutine(FadeInLogo());
    }

    public void Deactive()
    {
        // Cancels the pending timer so it cannot call ChangePage after the page is left. Note that
        // this stops every coroutine running on GameManager.
        GameManager.Singleton.StopAllCoroutines();
        trsf_logo.gameObject.SetActive(false);
    }

    //동작
    public void OnClick(BaseButton sendor, CustomEventArgs args)
    {
        // Matches only an exact BaseButton, not a subclass.
        if (sendor.GetType().Equals(typeof(BaseButton)) == true)
        {
            PageManager.Singleton.ChangePage(Enums.Page.Main);
        }
    }

    //갱신
    public void Update()
    {

    }

    //그리기
    public void Draw()
    {

    }

    IEnumerator FadeInLogo()
    {
        yield return new WaitForSeconds(5.0f);
        PageManager.Singleton.ChangePage(Enums.Page.Main);
    }
}
