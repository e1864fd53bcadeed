/*
 * Keeps one game for the whole test process: the static constructor clears PlayerPrefs, sends
 * Console output into a log buffer, loads the game through GameHost and gives SoundManager its two
 * background music clips. Helpers drive the game only through host commands (tap, back, wait) and
 * read widgets under "UI Root/Pages" through EngineHost.Find, which gives null instead of creating
 * what is missing. ToMain brings the game back to the Main page with its popups closed and empties
 * the log, so each test starts there and sees only its own output; StartGame and WaitForRecipe
 * build on it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// 한 프로세스에 게임 하나 (게임의 싱글톤이 static): 예제의 GameHost 로 시작하고 명령으로 움직인다
/// </summary>
static class Game
{
    /// <summary>
    /// Collects every Console line (sounds, ads, share) once the static constructor redirects
    /// Console here; ToMain empties it.
    /// </summary>
    static readonly StringWriter s_log = new StringWriter();
    static readonly GameHost s_host = new GameHost(TextWriter.Null);
    /// <summary>
    /// Level table keyed by the level number as a string, read for time limits and recipe bounds.
    /// </summary>
    static readonly LitJson.JsonData s_db = LitJson.JsonMapper.ToObject(Resources.Load("DB_GamePlay").ToString());

    static Game()
    {
        PlayerPrefs.DeleteAll();
        Console.SetOut(s_log);
        s_host.Load();

        // 씬이 넣는 배경음악 클립
        SoundManager.Singleton.BGM = new AudioClip();
        SoundManager.Singleton.InGame_BGM = new AudioClip();
    }

    public static GameData Data { get { return DataManager.Singleton.GameData; } }
    public static AudioSource Bgm { get { return GameObject.Find("SoundManager").GetComponent<AudioSource>(); } }
    public static string Log { get { return s_log.ToString(); } }

    public static void Tap(string p_path) { s_host.Run("tap " + p_path); }
    public static void Back() { s_host.Run("back"); }
    public static void Wait(float p_seconds) { s_host.Run("wait " + p_seconds.ToString(CultureInfo.InvariantCulture)); }

    public static GameObject Obj(string p_path) { return EngineHost.Find("UI Root/Pages/" + p_path); }
    /// <summary>
    /// Goes through Obj, so a path that does not exist counts as hidden instead of being created.
    /// </summary>
    public static bool Shown(string p_path) { return Obj(p_path) != null && Obj(p_path).activeInHierarchy; }
    public static string Label(string p_path) { return Obj(p_path).GetComponent<UILabel>().text; }
    public static string Sprite(string p_path) { return Obj(p_path).GetComponent<UISprite>().spriteName; }
    public static float Slider(string p_path) { return Obj(p_path).GetComponent<UISlider>().value; }
    public static string ButtonSprite(int p_mat) { return Obj(string.Format("Panel_MainGame/Buttons/Button ({0})", p_mat)).GetComponent<UIButton>().normalSprite; }
    public static string Number(int p_value) { return string.Format("{0:N0}", p_value); }
    /// <summary>
    /// Drops the group separators Number adds, so "1,234" reads as 1234.
    /// </summary>
    public static int Score { get { return int.Parse(Label("Panel_MainGame/Score/Label").Replace(",", "")); } }

    // 레벨의 제한 시간으로 얻는 점수 (CalcScore 의 남은 시간 점수, 시간이 흐르지 않았을 때)
    public static int TimeScore(int p_level)
    {
        // The level's time in seconds times five, so a time of 30 would give 150.
        return (int)(Convert.ToSingle(s_db[p_level.ToString()]["time"].ToString()) * 5);
    }

    // 레벨의 레시피 조건 (min_count, max_count, type_count)
    public static int LevelData(int p_level, string p_key)
    {
        return (int)s_db[p_level.ToString()][p_key];
    }

    // 게임의 버튼으로 메인 페이지에 (팝업은 닫는다)
    public static void ToMain()
    {
        // Capped at 100 passes so a page that never changes cannot hang a test; each pass takes
        // one step toward Main: Home on the pause or retry popup, a tap on the logo, OK on the
        // result, or else Pause in the game.
        for (int i = 0; i < 100 && (PageManager.Singleton.curPage is Main) == false; i++)
        {
            if (Shown("Panel_Pause"))
                Tap("Panel_Pause/Button_Home");
            else if (Shown("Panel_MainGame/Popup_Retry"))
                Tap("Panel_MainGame/Popup_Retry/Button_Home");
            else if (PageManager.Singleton.curPage is Logo)
                Tap("Panel_Logo/Sprite_Bg");
            else if (PageManager.Singleton.curPage is GameResult)
                Tap("Panel_Result/Button_OK");
            else
            {
                Tap("Panel_MainGame/Buttons/Button_Pause");
                Wait(0.2f);
            }
        }
        if (Shown("Panel_Main/Popup_Option"))
            Tap("Panel_Main/Popup_Option/Button_Close");
        if (Shown("Panel_Main/Popup_quit"))
            Tap("Panel_Main/Popup_quit/Button_Cancel");
        if (Shown("Panel_Warnning"))
            Tap("Panel_Warnning/Button_OK");
        if (Shown("Panel_Reward"))
            Tap("Panel_Reward/Popup/Button_OK");
        // Cleared last so the popups closed above leave nothing in the log a test reads.
        s_log.GetStringBuilder().Clear();
    }

    // Play 부터 첫 레시피까지
    public static void StartGame()
    {
        ToMain();
        Tap("Panel_Main/Btn_Play");
        WaitForRecipe();
    }

    // 준비 화면이 끝나고 레시피가 보일 때까지
    public static void WaitForRecipe()
    {
        // At most 150 frames, enough for the countdown of about three seconds.
        for (int i = 0; i < 150 && Shown("Panel_MainGame/Recipe/Sprite (0)") == false; i++)
            Wait(GameHost.FRAME_TIME);
    }

    // 화면의 레시피 (재료 번호, 아래부터)
    public static List<int> Recipe()
    {
        List<string> names = new List<string> { "bread", "cheese", "laitue", "onion", "patty", "tomato" };
        List<int> recipe = new List<int>();
        for (int i = 0; i < 10 && Shown(string.Format("Panel_MainGame/Recipe/Sprite ({0})", i)); i++)
        {
            string sprite = Sprite(string.Format("Panel_MainGame/Recipe/Sprite ({0})", i));
            // The top bun maps to 0 so it is tapped with the bread button; other sprite names take
            // their index in Mat order.
            recipe.Add(sprite == "bread_top" ? 0 : names.IndexOf(sprite));
        }
        return recipe;
    }

    public static void TapMat(int p_mat)
    {
        Tap(string.Format("Panel_MainGame/Buttons/Button ({0})", p_mat));
    }

    // 레시피대로 버거 하나, 재료 개수를 돌려준다
    public static int PlayBurger()
    {
        List<int> recipe = Recipe();
        foreach (int mat in recipe)
            TapMat(mat);
        return recipe.Count;
    }

    // 틀린 재료 (레시피 맨 아래는 언제나 빵) 후 이어하기 팝업까지
    public static void WrongToContinue()
    {
        // Cheese is wrong at any start since every recipe begins with bread; 1.5 seconds cover the
        // blink and the delay before the retry popup.
        TapMat(1);
        Wait(1.5f);
    }
}
