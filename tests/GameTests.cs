/*
 * Each fact drives the shared Game through one player action and checks widgets, PlayerPrefs, the
 * log and the music source. Tests never run in parallel and share one game, so each starts with
 * ToMain or StartGame and first sets any stored field it counts on, such as bestScore, playCount
 * or isRemoveAds.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// 플레이어가 하는 일 하나에 테스트 하나
public class GameTests
{
    [Fact]
    public void Start_LogoGivesWayToMainAfterFiveSecondsOrATap()
    {
        Game.ToMain();
        // Opens the logo directly; 4.9 seconds still show it, 0.2 more pass the five-second mark.
        PageManager.Singleton.ChangePage(Enums.Page.Logo);
        Game.Wait(4.9f);
        Assert.True(Game.Shown("Panel_Logo"));
        Assert.False(Game.Shown("Panel_Main"));

        Game.Wait(0.2f);
        Assert.False(Game.Shown("Panel_Logo"));
        Assert.True(Game.Shown("Panel_Main"));
        Assert.Contains("Play_Sound : BGM", Game.Log);
        Assert.Contains("[Ads] banner shown", Game.Log);
        // The music source must hold the exact clip Game's constructor gave SoundManager.
        Assert.Same(SoundManager.Singleton.BGM, Game.Bgm.clip);

        PageManager.Singleton.ChangePage(Enums.Page.Logo);
        Game.Tap("Panel_Logo/Sprite_Bg");
        Assert.True(Game.Shown("Panel_Main"));
    }

    [Fact]
    public void Main_DrawsBestScoreAndBurgerCount()
    {
        Game.ToMain();
        // Set before passing the logo so the Main page draws these values when it becomes active.
        Game.Data.bestScore = 12345;
        Game.Data.bestBurgerCount = 1234;
        PageManager.Singleton.ChangePage(Enums.Page.Logo);
        Game.Tap("Panel_Logo/Sprite_Bg");

        Assert.Equal(Game.Number(12345), Game.Label("Panel_Main/Score/Best_Score/label_Score"));
        Assert.Equal(Game.Number(1234), Game.Label("Panel_Main/Score/Best_Burger/label_Count"));
    }

    [Fact]
    public void Options_FlipMusicAndEffects_CloseByButtonAndBack()
    {
        Game.ToMain();
        Game.Tap("Panel_Main/Btn_Option");
        Assert.True(Game.Shown("Panel_Main/Popup_Option/Button_Bgm/ON"));

        Game.Tap("Panel_Main/Popup_Option/Button_Bgm");
        Assert.False(Game.Data.isBgmOn);
        Assert.Equal(0, PlayerPrefs.GetInt("is_bgm_on"));
        // Music off sets volume 0, and on restores 0.9.
        Assert.Equal(0f, Game.Bgm.volume);
        Assert.True(Game.Shown("Panel_Main/Popup_Option/Button_Bgm/OFF"));
        Assert.False(Game.Shown("Panel_Main/Popup_Option/Button_Bgm/ON"));

        Game.Tap("Panel_Main/Popup_Option/Button_Bgm");
        Assert.True(Game.Data.isBgmOn);
        Assert.Equal(1, PlayerPrefs.GetInt("is_bgm_on"));
        Assert.Equal(0.9f, Game.Bgm.volume);
        Assert.True(Game.Shown("Panel_Main/Popup_Option/Button_Bgm/ON"));

        // 효과음 끔 : 효과음 오브젝트를 만들지 않는다
        Game.Tap("Panel_Main/Popup_Option/Button_Fxm");
        Assert.False(Game.Data.isFxmOn);
        Assert.Equal(0, PlayerPrefs.GetInt("is_fxm_on"));
        Assert.True(Game.Shown("Panel_Main/Popup_Option/Button_Fxm/OFF"));
        // A click clip exists only around this tap, so with effects on a clip object would be
        // made; with effects off none may appear, and the clip is cleared again at once.
        SoundManager.Singleton.UI버튼 = new AudioClip();
        Game.Tap("Panel_Main/Popup_Option/Button_Close");
        SoundManager.Singleton.UI버튼 = null;
        Assert.Null(EngineHost.Find("AudioSource(Clone)"));
        Assert.False(Game.Shown("Panel_Main/Popup_Option"));

        Game.Tap("Panel_Main/Btn_Option");
        Game.Tap("Panel_Main/Popup_Option/Button_Fxm");
        Assert.True(Game.Data.isFxmOn);
        // Back closes the option popup as the Close button does.
        Game.Back();
        Assert.False(Game.Shown("Panel_Main/Popup_Option"));
    }

    [Fact]
    public void Quit_BackOpensAndClosesQuitPopup_OkQuits()
    {
        Game.ToMain();
        Game.Back();
        Assert.True(Game.Shown("Panel_Main/Popup_quit"));
        Game.Back();
        Assert.False(Game.Shown("Panel_Main/Popup_quit"));

        // Back again reopens the quit popup; OK then sets the quit flag.
        Game.Back();
        Game.Tap("Panel_Main/Popup_quit/Button_OK");
        Assert.True(EngineHost.hasQuit);
    }

    [Fact]
    public void Play_CountsDownThenShowsTheFirstRecipe()
    {
        Game.ToMain();
        int play_count = Game.Data.playCount;
        Game.Tap("Panel_Main/Btn_Play");
        Assert.True(Game.Shown("Panel_MainGame"));
        Assert.False(Game.Shown("Panel_Main"));
        // The countdown starts at "3" right after Play.
        Assert.Equal("3", Game.Label("Panel_MainGame/Ready/Label"));
        Assert.Equal(play_count + 1, Game.Data.playCount);
        Assert.Equal(play_count + 1, PlayerPrefs.GetInt("play_count"));

        // At 2.9 seconds there is no recipe yet; after 3.1 the ready screen is gone.
        Game.Wait(2.9f);
        Assert.False(Game.Shown("Panel_MainGame/Recipe/Sprite (0)"));
        Game.Wait(0.2f);
        Assert.False(Game.Shown("Panel_MainGame/Ready"));
        Assert.Contains("Play_Sound : InGame_BGM", Game.Log);
        Assert.Same(SoundManager.Singleton.InGame_BGM, Game.Bgm.clip);

        List<int> recipe = Game.Recipe();
        // A recipe runs from bottom bread to a top bun, 3 to 10 sprites.
        Assert.InRange(recipe.Count, 3, 10);
        Assert.Equal("bread", Game.Sprite("Panel_MainGame/Recipe/Sprite (0)"));
        Assert.Equal("bread_top", Game.Sprite(string.Format("Panel_MainGame/Recipe/Sprite ({0})", recipe.Count - 1)));
    }

    [Fact]
    public void Stacking_TheRecipeInOrderCompletesABurger()
    {
        Game.StartGame();
        List<int> recipe = Game.Recipe();
        Game.TapMat(recipe[0]);
        Assert.Equal("bread", Game.Sprite("Panel_MainGame/Preview/Sprite (0)"));
        for (int i = 1; i < recipe.Count; i++)
            Game.TapMat(recipe[i]);

        // 레벨 2 로 올라 점수 : 레벨 * 5 + 재료 * 10 + 남은 시간 * 5
        Assert.Equal("1", Game.Label("Panel_MainGame/Burger_Count/Label"));
        // Completing the first burger lifts the level to 2: with a five-item recipe the score is
        // 2*5 + 5*10 + TimeScore(1).
        Assert.Equal(Game.Number(2 * 5 + recipe.Count * 10 + Game.TimeScore(1)), Game.Label("Panel_MainGame/Score/Label"));
        Assert.False(Game.Shown("Panel_MainGame/Preview/Sprite (0)"));
        Assert.Equal("bread", Game.Sprite("Panel_MainGame/Recipe/Sprite (0)"));
        Assert.Contains("Play_Sound : 레시피_하나_완성", Game.Log);
        // A finished burger adds to the patty (fever) gauge.
        Assert.True(Game.Slider("Panel_MainGame/Patty_Time/Gauge_bg") > 0f);
    }

    [Fact]
    public void WrongMaterial_BlinksThenContinuePopup_SavesBestScore()
    {
        // Zeroed so the score of one burger is a new best.
        Game.Data.bestScore = 0;
        Game.StartGame();
        Game.PlayBurger();
        int score = Game.Score;

        Game.TapMat(1);
        Assert.Contains("Play_Sound : 재료_잘_못_선택", Game.Log);
        // The recipe blinks: hidden at 0.3 seconds, back at 0.5, and the popup only comes after
        // 1.5 in all.
        Game.Wait(0.3f);
        Assert.False(Game.Shown("Panel_MainGame/Recipe/Sprite (0)"));
        Game.Wait(0.2f);
        Assert.True(Game.Shown("Panel_MainGame/Recipe/Sprite (0)"));
        Assert.False(Game.Shown("Panel_MainGame/Popup_Retry"));

        Game.Wait(1.0f);
        Assert.True(Game.Shown("Panel_MainGame/Popup_Retry"));
        // Ads are not removed, so the continue button shows the ad mark.
        Assert.True(Game.Shown("Panel_MainGame/Popup_Retry/Button_OK/Ads"));
        Assert.Equal(score, Game.Data.bestScore);
        Assert.Equal(score, PlayerPrefs.GetInt("best_score"));
        Assert.True(Game.Data.isBestScore);
    }

    [Fact]
    public void TimeOver_SoundThenContinuePopupOnTheClipEvent()
    {
        Game.StartGame();
        // Steps frame by frame, at most 400 frames, until the time-over sound plays.
        for (int i = 0; i < 400 && Game.Log.Contains("Play_Sound : 제한시간_종료") == false; i++)
            Game.Wait(GameHost.FRAME_TIME);

        Assert.Equal(0f, Game.Slider("Panel_MainGame/Timer"));
        Assert.False(Game.Shown("Panel_MainGame/Popup_Retry"));
        // The popup opens one frame after the sound, not with it.
        Game.Wait(GameHost.FRAME_TIME);
        Assert.True(Game.Shown("Panel_MainGame/Popup_Retry"));
    }

    [Fact]
    public void Continue_Ok_GoesOnTenLevelsDown_NextGameOverShowsResult()
    {
        Game.StartGame();
        // Twelve burgers raise the level from 1 to 13.
        for (int i = 0; i < 12; i++)
            Game.PlayBurger();
        Game.WrongToContinue();

        Game.Tap("Panel_MainGame/Popup_Retry/Button_OK");
        Assert.Contains("[Ads] reward ad played: continue", Game.Log);
        Assert.False(Game.Shown("Panel_MainGame/Popup_Retry"));
        Assert.Equal("bread", Game.Sprite("Panel_MainGame/Recipe/Sprite (0)"));

        // 레벨 13 에서 3 으로, 버거 하나로 4
        int score = Game.Score;
        int count = Game.PlayBurger();
        // Continue drops the level ten steps, to 3; the next burger lifts it to 4, so it adds 4*5,
        // its items times ten and TimeScore(3).
        Assert.Equal(score + 4 * 5 + count * 10 + Game.TimeScore(3), Game.Score);

        // After one continue a second mistake goes straight to the result page.
        Game.WrongToContinue();
        Assert.True(Game.Shown("Panel_Result"));
        Assert.False(Game.Shown("Panel_MainGame"));
    }

    [Fact]
    public void Continue_Cancel_ShowsResult_AfterTheVideoAdFromTheFourthPlay()
    {
        // Play makes the count 1, so Home gives no video ad; from 3 the count becomes 4 and the
        // exit video plays.
        Game.Data.playCount = 0;
        Game.StartGame();
        Game.WrongToContinue();
        Game.Tap("Panel_MainGame/Popup_Retry/Button_Home");
        Assert.True(Game.Shown("Panel_Result"));
        Assert.DoesNotContain("[Ads] reward ad", Game.Log);

        Game.Data.playCount = 3;
        Game.StartGame();
        Game.WrongToContinue();
        Game.Tap("Panel_MainGame/Popup_Retry/Button_Home");
        Assert.Contains("[Ads] reward ad played: exit", Game.Log);
        Assert.True(Game.Shown("Panel_Result"));

        // Reset in finally so later tests see ads again even if an assertion fails.
        Game.Data.isRemoveAds = true;
        try
        {
            Game.StartGame();
            Game.WrongToContinue();
            Assert.True(Game.Shown("Panel_MainGame/Popup_Retry/Button_OK/NoAds"));
            Game.Tap("Panel_MainGame/Popup_Retry/Button_Home");
            Assert.DoesNotContain("[Ads] reward ad", Game.Log);
            Assert.True(Game.Shown("Panel_Result"));
        }
        finally
        {
            Game.Data.isRemoveAds = false;
        }
    }

    [Fact]
    public void Pause_StopsTheGameAndBgm_ContinueResumes_HomeGoesToMain()
    {
        Game.StartGame();
        Game.Tap("Panel_MainGame/Buttons/Button_Pause");
        Assert.True(Game.Shown("Panel_Pause"));
        Assert.False(Game.Bgm.isPlaying);

        float time = Game.Slider("Panel_MainGame/Timer");
        // While paused, taps stack nothing and the timer stays where it was for a full second.
        Game.TapMat(0);
        Game.Wait(1f);
        Assert.False(Game.Shown("Panel_MainGame/Preview/Sprite (0)"));
        Assert.Equal(time, Game.Slider("Panel_MainGame/Timer"));

        // The retry button on the pause panel resumes the same game and its music.
        Game.Tap("Panel_Pause/Button_Retry");
        Assert.False(Game.Shown("Panel_Pause"));
        Assert.True(Game.Bgm.isPlaying);
        Game.TapMat(0);
        Assert.True(Game.Shown("Panel_MainGame/Preview/Sprite (0)"));

        Game.Tap("Panel_MainGame/Buttons/Button_Pause");
        Game.Tap("Panel_Pause/Button_Home");
        Assert.True(Game.Shown("Panel_Main"));
        Assert.False(Game.Shown("Panel_Pause"));
        Assert.False(Game.Shown("Panel_MainGame"));
    }

    [Fact]
    public void Fever_FullGaugeStartsBreadOnlyBurgers_EndsAfterTenSeconds()
    {
        Game.StartGame();
        // The gauge is empty, so the fever button changes nothing and cheese keeps its own sprite.
        Game.Tap("Panel_MainGame/Patty_Time/Btn");
        Game.Wait(0.1f);
        Assert.Equal("btn_cheese", Game.ButtonSprite(1));

        int burgers = 0;
        // Plays burgers until the gauge is full, capped at 20.
        while (Game.Slider("Panel_MainGame/Patty_Time/Gauge_bg") < 1f && burgers < 20)
        {
            Game.PlayBurger();
            burgers++;
        }
        Game.Tap("Panel_MainGame/Patty_Time/Btn");
        Game.Wait(0.1f);
        // During fever all six buttons show bread.
        for (int mat = 0; mat < 6; mat++)
            Assert.Equal("btn_bread", Game.ButtonSprite(mat));

        // 빵만 3~6 개, 어떤 버튼이든 빵, 버거마다 레벨 * 5 + 200 (피버 시작에 레벨 + 1)
        List<int> recipe = Game.Recipe();
        Assert.InRange(recipe.Count, 3, 6);
        Assert.All(recipe, mat => Assert.Equal(0, mat));
        int score = Game.Score;
        for (int i = 0; i < recipe.Count; i++)
            Game.TapMat(3);
        // With 8 normal burgers the fever burger adds 10*5 + 200 = 250 and the count label reads
        // 10.
        Assert.Equal(score + (burgers + 2) * 5 + 200, Game.Score);
        Assert.Equal(burgers + 2, int.Parse(Game.Label("Panel_MainGame/Burger_Count/Label")));

        // 10.3 seconds pass the ten-second fever; the gauge empties and each button gets its own
        // sprite back.
        Game.Wait(10.3f);
        Assert.Contains("Play_Sound : 피버종료", Game.Log);
        Assert.Equal(0f, Game.Slider("Panel_MainGame/Patty_Time/Gauge_bg"));
        Assert.Equal("btn_cheese", Game.ButtonSprite(1));
        Assert.Equal("btn_tomato", Game.ButtonSprite(5));
    }

    [Fact]
    public void Result_DrawsScoreAndTower_OkRetryShare()
    {
        Game.Data.bestScore = 0;
        Game.StartGame();
        Game.PlayBurger();
        Game.PlayBurger();
        int score = Game.Score;
        Game.WrongToContinue();
        Game.Tap("Panel_MainGame/Popup_Retry/Button_Home");

        Assert.Equal(Game.Number(score), Game.Label("Panel_Result/Screen/Score_Box/Label_Score"));
        // Two burgers were finished before the mistake.
        Assert.Equal("2", Game.Label("Panel_Result/Screen/Burgers/Label_Count"));
        Assert.True(Game.Shown("Panel_Result/Screen/Score_Box/Icon_Best"));
        // 2 / 19 * 11 을 올림 : 두 층
        Assert.True(Game.Shown("Panel_Result/Screen/Burgers/Burgers (2)"));
        Assert.False(Game.Shown("Panel_Result/Screen/Burgers/Burgers (3)"));
        // The result page shows the share_01 texture.
        Assert.Equal("share_01", Game.Obj("Panel_Result/Screen/Texture").GetComponent<UITexture>().mainTexture.name);

        Game.Tap("Panel_Result/Button_Share");
        Game.Wait(0.1f);
        Assert.Contains("[Share] BurgerStack 100x100", Game.Log);

        Game.Tap("Panel_Result/Button_Retry");
        Assert.True(Game.Shown("Panel_MainGame"));
        Assert.False(Game.Shown("Panel_Result"));
        // Retry starts a new game and clears the best-score mark.
        Assert.False(Game.Data.isBestScore);

        // Retry runs the countdown again, so the recipe must be waited for.
        Game.WaitForRecipe();
        Game.WrongToContinue();
        Game.Tap("Panel_MainGame/Popup_Retry/Button_Home");
        Game.Tap("Panel_Result/Button_OK");
        Assert.True(Game.Shown("Panel_Main"));
        Assert.False(Game.Shown("Panel_Result"));
    }

    [Fact]
    public void BackKey_GoesToTheTopMostButton()
    {
        Game.StartGame();
        // In the game Back opens pause and a second Back closes it, leaving the game page current.
        Game.Back();
        Assert.True(Game.Shown("Panel_Pause"));
        Game.Back();
        Assert.False(Game.Shown("Panel_Pause"));
        Assert.True(PageManager.Singleton.curPage is MainGame);

        Game.WrongToContinue();
        // On the retry popup Back acts like Home and opens the result.
        Game.Back();
        Assert.False(Game.Shown("Panel_MainGame/Popup_Retry"));
        Assert.True(Game.Shown("Panel_Result"));
    }

    [Fact]
    public void NoticeAndRewardPopups_ShowWhatTheyAreGiven()
    {
        Game.ToMain();
        bool called = false;
        // The notice shows the given text and runs the callback when OK closes it.
        PopupNotice.Singletone.Active("notice", () => called = true);
        Assert.Equal("notice", Game.Label("Panel_Warnning/label"));
        Game.Tap("Panel_Warnning/Button_OK");
        Assert.False(Game.Shown("Panel_Warnning"));
        Assert.True(called);

        // Only the coke icon is shown, with its amount formatted as Number does.
        PopupReward.instance.Active(new Dictionary<string, int> { { "coke", 1500 } });
        Assert.True(Game.Shown("Panel_Reward/Popup/Icon_Coke"));
        Assert.False(Game.Shown("Panel_Reward/Popup/Icon_Bread"));
        Assert.Equal(Game.Number(1500), Game.Label("Panel_Reward/Popup/Icon_Coke/Label"));
        Game.Back();
        Assert.False(Game.Shown("Panel_Reward"));
    }
}
