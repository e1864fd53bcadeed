/*
 * Game page for the burger-stacking round. Init builds every widget once; Active resets the
 * counters and shows the ready screen, whose callback starts play with a first recipe. While
 * m_is_start is set, Update ticks the timer outside fever and ticks the fever component, and each
 * ingredient click is appended to the input list and checked prefix-wise against the recipe: a
 * finished burger scores, may raise the level and draws a new recipe, while a wrong ingredient
 * flashes and ends the round. GameOver records results and offers one continue; animation events
 * and ad callbacks drive the rest.
 */
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using UnityEngine;


public class MainGame : IPage
{
    #region CONST
    //광고 노출 게임 인트로 스킵횟수 
    public const int PLAY_COUNT_FOR_AD_SHOW = 4;
    /// <summary>
    /// Fever gauge cap; CalcScore clamps m_cur_fever to it and the gauge is drawn as m_cur_fever /
    /// 1000.
    /// </summary>
    const int MAX_FEVER = 1000;
    const float FEVER_TIME = 10.0f;
    const float FEVER_HELP_TIME = 3.0f;
    #endregion
    #region FIELD
    bool m_is_start = false;
    /// <summary>
    /// Gate for Update and OnClick; cleared by Active, pause, fever start and end, a wrong
    /// ingredient, time over and game over, and set again by OnReady, the fever_ani_end event, the
    /// pause popup's continue and the continue reward.
    /// </summary>
    public bool isStart { get { return m_is_start; } set { m_is_start = value; } }
    /// <summary>
    /// Set once the player takes the continue offer; a second GameOver in the same round then goes
    /// straight to the result page.
    /// </summary>
    bool m_is_continue = false;

    int m_cur_burger_count = 0;
    /// <summary>
    /// Key into DB_GamePlay; rows are looked up by the level as a string, so every reachable level
    /// must have a matching JSON key.
    /// </summary>
    int m_cur_game_level = 0;
    int m_cur_score = 0;
    int m_cur_fever = 0;

    Transform trsf_game = null;
    Ready ready = null;
    Score score = null;
    Timer timer = null;
    Burger m_burger_recipe = null;
    Burger m_burger_preview = null;
    MaterialGlow material_glow = null;

    CalculateScore calculate_score = null;
    FeverTime fever_time = null;
    PopupPause popup_pause = null;
    PopupContinue popup_continue = null;

    /// <summary>
    /// CheckMaterial indexes the recipe by input position, which relies on NextRecipe clearing the
    /// input list as soon as it matches the full recipe.
    /// </summary>
    List<Enums.Mat> m_recipe = null;
    List<Enums.Mat> m_list_input_mat = null;

    UILabel lbl_count = null;

    Animator m_animator = null;


    Coroutine cor_mat_reject_gameover = null;
    Coroutine cor_timeover = null;
    Coroutine cor_btn_change = null;

    List<MaterialButton> m_list_btn_mat = null;
    PauseButton btn_pause = null;
    LitJson.JsonData m_db_game_play = null;
    #endregion



    #region FUNCTION

    //미들웨어 - 초기 설정 - Init
    public void Init()
    {
        //Init
        trsf_game = GameObject.Find("UI Root/Pages/Panel_MainGame").transform;
        trsf_game.gameObject.SetActive(false);

        //설정
        Object obj_db = Resources.Load("DB_GamePlay");
        // DB_GamePlay is a JSON object keyed by level number strings; each row gives min_count,
        // max_count, type_count and time, read in NextRecipe.
        m_db_game_play = LitJson.JsonMapper.ToObject(obj_db.ToString());

        m_animator = trsf_game.GetComponent<Animator>();


        //재료 버튼 생성
        m_list_btn_mat = new List<MaterialButton>();
        // One button per ingredient from Bread up to End; scene objects are named Button (n) by
        // the enum's integer value, and each carries a ButtonArgs with its ingredient for OnClick
        // and FeverToNormal.
        for (Enums.Mat i_mat = Enums.Mat.Bread; i_mat < Enums.Mat.End; i_mat++)
        {
            string btn_path = string.Format("Buttons/Button ({0})", (int)i_mat);
            MaterialButton i_btn = new MaterialButton();
            ButtonArgs i_arg = new ButtonArgs();
            i_arg.mat = i_mat;
            i_btn.Init(trsf_game.Find(btn_path), OnClick, i_arg);
            m_list_btn_mat.Add(i_btn);
        }

        //일시정지 버튼 생성
        btn_pause = new PauseButton();
        btn_pause.Init(trsf_game.Find("Buttons/Button_Pause"), OnClick);
        btn_pause.RegisterEscapeEvent();


        //준비화면 초기화
        ready = new Ready();
        ready.Init(trsf_game.Find("Ready"), OnReady);


        //타이머 초기화
        timer = new Timer();
        timer.Init(trsf_game.Find("Timer"), m_animator, OnTimeOver);


        //스코어 초기화
        score = new Score();
        score.Init(trsf_game.Find("Score"));


        //레시피 버거 초기화
        m_burger_recipe = new Burger();
        m_burger_recipe.Init(trsf_game.Find("Recipe"));


        //플레이어 입력 버거 초기화
        m_burger_preview = new Burger();
        m_burger_preview.Init(trsf_game.Find("Preview"));


        //재료 효과 초기화
        material_glow = new MaterialGlow();
        material_glow.Init(trsf_game.Find("Recipe/Glow"));


        //점수 계산 초기화
        calculate_score = new CalculateScore();
        calculate_score.Init();


        //피버 타임 초기화
        fever_time = new FeverTime();
        // Only the fever start and end handlers are passed; the other two callback slots get null.
        fever_time.Init(trsf_game.Find("Patty_Time"), null, OnFeverStart, null, OnFeverEnd);


        //일시정지 팝업 초기화
        popup_pause = new PopupPause();
        popup_pause.Init();

        popup_continue = new PopupContinue();
        popup_continue.Init(trsf_game.Find("Popup_Retry"), OnContinue, OnContinueCancel);


        //버거 카운트 라벨 초기화
        lbl_count = trsf_game.Find("Burger_Count/Label").GetComponent<UILabel>();

        //리스트 버거 초기화
        m_recipe = new List<Enums.Mat>();
        m_list_input_mat = new List<Enums.Mat>();

        //AdsManager Callback
        AdsManager.instance.on_reward_ad_finished = OnRewardAdFinished;
        AdsManager.instance.on_video_ad_finished = OnVideoAdFinished;
    }

    //미들웨어 - 종료시 설정 - Uninit
    public void Uninit()
    {
        //재료 버튼
        for (int i = 0; i < m_list_btn_mat.Count; i++)
        {
            m_list_btn_mat[i].Uninit();
        }
        m_list_btn_mat.Clear();

        //일시정지 버튼
        if (btn_pause != null)
            btn_pause.Uninit();
        btn_pause = null;

        m_animator = null;

        trsf_game = null;

        //준비화면
        if (ready != null)
            ready.Uninit();
        ready = null;

        //점수
        if (score != null)
            score.Uninit();
        score = null;

        //플레이어 입력 버거
        if (m_burger_preview != null)
            m_burger_preview.Uninit();
        m_burger_preview = null;

        //레시피 버거
        if (m_burger_recipe != null)
            m_burger_recipe.Uninit();
        m_burger_recipe = null;

        //재료 효과
        if (material_glow != null)
            material_glow.Uninit();
        material_glow = null;

        //타이머
        if (timer != null)
            timer.Uninit();
        timer = null;

        //점수 계산 설정
        if (calculate_score != null)
            calculate_score.Uninit();
        calculate_score = null;

        //피버 타임 설정
        if (fever_time != null)
            fever_time.Uninit();
        fever_time = null;

        //일시정지 팝업
        if (popup_pause != null)
            popup_pause.Uninit();
        popup_pause = null;

        if (popup_continue != null)
            popup_continue.Uninit();
        popup_continue = null;


        //코루틴 정지
        if (cor_mat_reject_gameover != null)
            GameManager.Singleton.StopCoroutine(cor_mat_reject_gameover);
        cor_mat_reject_gameover = null;

        if (cor_timeover != null)
            GameManager.Singleton.StopCoroutine(cor_timeover);
        cor_timeover = null;

        if (cor_btn_change != null)
            GameManager.Singleton.StopCoroutine(cor_btn_change);
        cor_btn_change = null;
    }

    //미들웨어 - 활성화
    //페이지 스위칭시 호출, 데이터 초기화
    public void Active()
    {
        //메인 게임을 진행하기 좋은 상태로 초기화(버튼, 랜덤 설정, 타이머 설정 등등...)
        for (int i = 0; i < m_list_btn_mat.Count; i++)
        {
            // Buttons may still show the fever sprite from a previous round, so each is reset to
            // its ingredient sprite.
            m_list_btn_mat[i].FeverToNormal();
        }


        trsf_game.gameObject.SetActive(true);

        SoundManager.Singleton.StopBGM();

        // Counted for every round entered; the home and cancel paths show an ad only once this
        // reaches PLAY_COUNT_FOR_AD_SHOW.
        DataManager.Singleton.GameData.playCount++;

        // Play stays stopped here; OnReady sets m_is_start once the ready screen calls back.
        m_is_start = false;
        m_is_continue = false;
        m_cur_game_level = 1;
        m_cur_fever = 0;
        m_cur_burger_count = 0;
        m_cur_score = 0;

        fever_time.Active();

        //준비 화면 출력
        ready.Active();
        
        timer.Clear();
        
        //메인 게임에 필요한 UI Draw
        Draw();
    }

    //미들웨어 - 비활성화 - Deactive
    //페이지 스위칭시 호출, 메모리나 리스트 정리
    public void Deactive()
    {
        // Stops all coroutines running on GameManager, including a pending WarningMat flash.
        GameManager.Singleton.StopAllCoroutines();

        //레시피 초기화
        m_recipe.Clear();

        //플레이어 입력 초기화
        m_list_input_mat.Clear();

        SoundManager.Singleton.ClearFx();
        SoundManager.Singleton.Play(Enums.Sound.BGM, 1.0f, false);

        trsf_game.gameObject.SetActive(false);

        popup_continue.Deactive();
    }

    //미들웨어 - 실시간 업데이트
    public void Update()
    {
        if(m_is_start == false)
            return;

        // The timer is frozen during fever by skipping its Update, while FeverTime updates in both
        // modes.
        if(timer != null && fever_time.isFever == false)
        {
            timer.Update();
        }
        if(fever_time != null)
        {
            fever_time.Update();
        }
    }


    //델리게이트
    public void OnClick(BaseButton p_sender, CustomEventArgs p_args)
    {
        // This also drops clicks while paused, during fever transitions and after a mistake.
        if (m_is_start == false)//연타 방지
        {
            return;
        }

        if (p_sender.GetType().Equals(typeof(PauseButton)) == true)
        {
            popup_pause.Active();
            // Pause stops Update and clicks; PopupPause's continue sets isStart back to true.
            m_is_start = false;
        }

        else if (p_sender.GetType().Equals(typeof(MaterialButton)) == true)
        {
            ButtonArgs args = p_args as ButtonArgs;

            if (args != null)
            {
                if (fever_time.isFever == true)
                {
                    SoundManager.Singleton.Play(Enums.Sound.빵이_쌓일_때, 1.0f, false);
                }
                else
                {
                    if (args.mat == Enums.Mat.Bread)
                    {
                        SoundManager.Singleton.Play(Enums.Sound.빵이_쌓일_때, 1.0f, false);
                    }
                    else if (args.mat == Enums.Mat.Cheese)
                    {
                        SoundManager.Singleton.Play(Enums.Sound.치즈가_쌓일_때, 1.0f, false);
                    }
                    else if (args.mat == Enums.Mat.Laitue)
                    {
                        SoundManager.Singleton.Play(Enums.Sound.양상추가_쌓일_때, 1.0f, false);
                    }
                    else if (args.mat == Enums.Mat.Onion)
                    {
                        SoundManager.Singleton.Play(Enums.Sound.양파가_쌓일_때, 1.0f, false);
                    }
                    else if (args.mat == Enums.Mat.Patty)
                    {
                        SoundManager.Singleton.Play(Enums.Sound.패티가_쌓일_때, 1.0f, false);
                    }
                    else if (args.mat == Enums.Mat.Tomato)
                    {
                        SoundManager.Singleton.Play(Enums.Sound.토마토가_쌓일_때, 1.0f, false);
                    }
                }
                // During fever every press counts as Bread, whatever button was pressed, matching
                // the all-bread fever recipe.
                if (fever_time.isFever == false)
                {
                    m_list_input_mat.Add(args.mat);
                }
                else
                {
                    m_list_input_mat.Add(Enums.Mat.Bread);
                }
                m_burger_preview.Draw(m_recipe, m_list_input_mat);
                // The glow moves to the recipe sprite numbered by the new input count, e.g. after
                // the third ingredient it sits on Recipe/Sprite (3); a sprite with that name must
                // exist for every reachable count.
                material_glow.SetGlow(trsf_game.Find(string.Format("Recipe/Sprite ({0})", m_list_input_mat.Count)).localPosition);
                CheckMaterial();
            }
        }
    }

    public void OnAniEvent(string p_event)
    {
        if (p_event == "btn_change_to_fever")
        {
            for (int i = 0; i < m_list_btn_mat.Count; i++)
            {
                m_list_btn_mat[i].NormalToFever();
            }
        }
        else if(p_event == "btn_change_to_normal")
        {
            for (int i = 0; i < m_list_btn_mat.Count; i++)
            {
                m_list_btn_mat[i].FeverToNormal();
            }
        }
        else if(p_event == "timeover")
        {
            m_animator.SetInteger("TimeOverFlag", 0);
            GameOver();
        }
        else if(p_event == "fever_ani_end")
        {
            // Resumes play and redraws with the recipe NextRecipe already chose.
            m_is_start = true;
            Draw();
        }
    }
    #endregion


    #region FUNCTION - LOGIC
    public void Draw()
    {
        //버거 카운트 설정
        lbl_count.text = string.Format("{0}", m_cur_burger_count);

        //점수 UI 갱신
        score.Draw(m_cur_score);

        //기준 버거 UI 갱신
        m_burger_recipe.Draw(m_recipe);

        //입력 버거 UI 갱신
        m_burger_preview.Draw(m_recipe, m_list_input_mat);
        material_glow.SetGlow(trsf_game.Find(string.Format("Recipe/Sprite ({0})", m_list_input_mat.Count)).localPosition);
    }

    void NextRecipe()
    {
        m_list_input_mat.Clear();

        List<Enums.Mat> new_recipe = new List<Enums.Mat>();
        
        if(fever_time.isFever == false)
        {
            //피버 타임 아닐때는 난이도에 맞는 레시피 선정
            LitJson.JsonData db = m_db_game_play[m_cur_game_level.ToString()];

            //난이도에 맞는 레시피 선정
            List<Enums.Mat> useIngredientsList = new List<Enums.Mat>(); // 선정된 레시피가 기본 재료로 가질 수 있는 재료 리스트
            List<Enums.Mat> totalIngredientsList = new List<Enums.Mat>(); // 버거에 사용될 수 있는 모든 재료 리스트
            for (Enums.Mat i_mat = Enums.Mat.Bread; i_mat < Enums.Mat.End; i_mat++)
            {
                totalIngredientsList.Add(i_mat);
            }

            int min_count = (int)db["min_count"];
            int max_count = (int)db["max_count"];
            int type_count = (int)db["type_count"];

            // time is parsed through its string form, so the JSON may hold it as an integer or a
            // decimal.
            float time = System.Convert.ToSingle(db["time"].ToString());
            timer.SetTime(time);

            // Integer Random.Range excludes the upper bound, hence +1; e.g. min 4 and max 6 give a
            // size of 4, 5 or 6, of which two slots are the buns added below.
            int recipe_size = Random.Range(min_count, max_count + 1);
            for (int i = 0; i < recipe_size - 2; i++)
            {
                // Until type_count distinct ingredients have been picked, draws come from all
                // types, Bread included, and may repeat; after that they come only from the picked
                // set. E.g. with type_count 2, draws of Cheese, Cheese, Tomato fill the set on the
                // third draw, and later draws pick Cheese or Tomato.
                if (useIngredientsList.Count < type_count) //type_count = 레시피에 사용되는 재료 종류 개수
                {
                    int index = Random.Range(0, totalIngredientsList.Count); //totalIngredientsList 중 하나
                    Enums.Mat mat = totalIngredientsList[index];
                    if (useIngredientsList.Contains(mat) == false)
                        useIngredientsList.Add(mat);
                    new_recipe.Add(mat);
                }
                else
                {
                    int index = Random.Range(0, useIngredientsList.Count); //useIngredientsList 중 하나
                    Enums.Mat mat = useIngredientsList[index];
                    new_recipe.Add(mat);
                }
            }
            // Buns go on both ends, so the recipe length equals recipe_size when that is at least
            // 2; a smaller size skips the loop and leaves just the two buns.
            new_recipe.Insert(0, Enums.Mat.Bread);
            new_recipe.Add(Enums.Mat.Bread);
        }
        else
        {
            //피버 타임의 버거 빵 개수는 3~6개로 랜덤
            int rand = Random.Range(3, 7);
            for (int i = 0; i < rand; i++)
            {
                new_recipe.Add(Enums.Mat.Bread);
            }
        }

        m_recipe = new_recipe;
    }

    void CheckMaterial()
    {
        //O : 정확한 재료 개수와 위치에 선택했을때
        //X : 재료의 개수는 정확하지만 순서가 잘못된 재료를 선택했을때

        bool is_correct = true;//정답 여부 체크
        // Only the prefix the player has entered is compared, so a correct partial stack simply
        // waits for more input.
        for (int i = 0; i < m_list_input_mat.Count; i++)
        {
            if (m_list_input_mat[i] != m_recipe[i])
            {
                is_correct = false;
                break;
            }
        }

        if (is_correct == true)//정답일 경우
        {
            // Completion needs the full length; the level rises only if DB_GamePlay has a row for
            // the next level, so it stops at the last row.
            if (m_recipe.Count == m_list_input_mat.Count)
            {
                m_cur_burger_count++;
                
                if (fever_time.isFever == false)//피버가 아니면
                {
                    if (m_db_game_play.Keys.Contains((m_cur_game_level + 1).ToString()))
                    {
                        m_cur_game_level++;
                    }
                }

                CalcScore(); //스코어 계산
                NextRecipe(); //레시피 선정
                SoundManager.Singleton.Play(Enums.Sound.레시피_하나_완성, 1.0f, false);
                Draw(); //버거 UI 리드로우

                if (fever_time.isFever == false) //피버가 아니면
                {
                    fever_time.DrawFeverGauge(m_cur_fever / (float)MAX_FEVER); //피버 게이지 리드로우
                }
            }
        }
        else//오답인 경우
        {
            SoundManager.Singleton.Play(Enums.Sound.재료_잘_못_선택, 1.0f, false);
            m_burger_preview.Draw(m_recipe, m_list_input_mat);
            // WarningMat clears m_is_start before its first wait, so further clicks are ignored
            // until GameOver.
            GameManager.Singleton.StartCoroutine(WarningMat());
        }
    }

    void CalcScore()
    {
        if (fever_time.isFever == false)//피버가 아닐 때
        {
            // Normal scoring, e.g. level 2, a recipe of 5 and 3.5 s left: the score gains 10 + 50
            // + 17 = 77 and fever gains 100 + 15 + 17 = 132, since 1/(2+3)*500 = 100 and 3.5*5
            // truncates to 17; the fever share shrinks as the level rises.
            int c_level = m_cur_game_level * 5; //지금 난이도
            int c_material = m_recipe.Count * 10; //지금 재료
            int c_leftTime = (int)(timer.remainTime * 5); // 남은 시간
            int c_fever = (int)(1f / (m_cur_game_level + 3) * 500);
            int c_materialTime = m_recipe.Count * 3;
            int sum1 = c_level + c_material + c_leftTime;
            int sum2 = c_fever + c_materialTime + c_leftTime;
            m_cur_score += sum1;
            m_cur_fever += sum2;
            if (m_cur_fever > MAX_FEVER)
            {
                m_cur_fever = MAX_FEVER;
            }
        }
        else//피버일 때
        {
            // During fever each burger is worth a flat 200 plus five per level, e.g. 215 at level
            // 3.
            int c_level = m_cur_game_level * 5 + 200; // 기본 점수
            m_cur_score += c_level;
        }
    }
    #endregion


    #region EVENT
    //이벤트 - 버튼
    void OnReady()
    {
        m_is_start = true;
        SoundManager.Singleton.Play(Enums.Sound.InGame_BGM, 1.0f, false);
        // Sets MainGameFlag on the page Animator; the first recipe is chosen only now, once the
        // ready screen has called back.
        m_animator.SetInteger("MainGameFlag", 1);
        NextRecipe();
        Draw();
    }

    void OnFeverStart() //피버 시작 시
    {
        m_is_start = false;

        // Counts a burger and scores it under whichever mode fever_time reports at this moment,
        // then draws the next recipe the same way.
        m_cur_burger_count++;
        
        if (m_db_game_play.Keys.Contains(m_cur_game_level.ToString()))//이게 참이면 레벨 오름
        {
            m_cur_game_level++;
        }

        CalcScore(); //스코어 계산
        NextRecipe(); //레시피 선정
        m_animator.SetInteger("FeverFlag", 1);
    }

    void OnFeverEnd() //피버가 끝나면
    {
        m_is_start = false;

        // Drops a quarter of the level, truncated and capped at 9; e.g. level 12 loses 3 and
        // becomes 9, and level 48 loses 9 and becomes 39.
        int level_down = (int)(m_cur_game_level * 0.25f);
        if (level_down >= 10)
        {
            level_down = 9;
        }
        m_cur_game_level -= level_down;

        m_cur_fever = 0;
        NextRecipe(); //레시피 선정
        fever_time.DrawFeverGauge(m_cur_fever / (float)MAX_FEVER); //피버 게이지 리드로우

        m_animator.SetInteger("FeverFlag", 3);
    }

    IEnumerator WarningMat()
    {
        m_is_start = false;
        yield return new WaitForSeconds(0.2f);
        int mat_index = m_list_input_mat.Count - 1;
        // Six flashes 0.2 s apart after a 0.2 s delay, about 1.4 s before GameOver; mat_index is
        // the position of the wrong ingredient, the last one entered.
        for (int i = 0; i < 6; i++)
        {
            m_burger_recipe.WarningMaterial(mat_index);
            m_burger_preview.WarningMaterial(mat_index);
            yield return new WaitForSeconds(0.2f);
        }

        GameOver();
    }

    void OnTimeOver()
    {
        // Only stops play and plays a sound; the round is ended by the timeover event handled in
        // OnAniEvent.
        m_is_start = false;

        SoundManager.Singleton.Play(Enums.Sound.제한시간_종료, 1.0f, false);
    }

    void GameOver()
    {
        m_is_start = false;

        DataManager.Singleton.GameData.burgerCount = m_cur_burger_count;
        DataManager.Singleton.GameData.curScore = m_cur_score;
        // Both bests update only on a strict improvement, so a tie keeps the old record and leaves
        // isBestScore as it was.
        if (m_cur_score > DataManager.Singleton.GameData.bestScore)
        {
            DataManager.Singleton.GameData.bestScore = m_cur_score;
            DataManager.Singleton.GameData.isBestScore = true;
        }

        if (m_cur_burger_count > DataManager.Singleton.GameData.bestBurgerCount)
        {
            DataManager.Singleton.GameData.bestBurgerCount = m_cur_burger_count;
        }

        // The first game over offers a continue; after one continue has been used, the next game
        // over goes to the result page.
        if (m_is_continue == false)
        {
            popup_continue.Active();
        }
        else
        {
            PageManager.Singleton.ChangePage(Enums.Page.Result);
        }
    }

    void OnContinue()
    {
        m_is_continue = true;
        popup_continue.Deactive();

        //광고 제거가 되어 있으면, 광고는 무시하고 게임 계속 하기
        if (DataManager.Singleton.GameData.isRemoveAds)
        {
            OnRewardAdFinished();
        }

        //광고 제거가 되어 있지 않으면, 광고 출력해주기
        else
        {
            AdsManager.instance.ShowRewardAd("continue");
        }
    }

    void OnContinueCancel()
    {
        //광고 제거가 안되었으면 VideoAd 노출
        if (DataManager.Singleton.GameData.playCount >= PLAY_COUNT_FOR_AD_SHOW && DataManager.Singleton.GameData.isRemoveAds == false)
        {
            AdsManager.instance.ShowRewardAd("exit");
        }

        else PageManager.Singleton.ChangePage(Enums.Page.Result);
    }

    void OnRewardAdFinished()
    {
        m_is_start = true;

        // Level 50 or more resets to 41; below that it drops by 10 with a floor of 1, e.g. 7
        // becomes 1 and 30 becomes 20.
        if (m_cur_game_level >= 50)
        {
            m_cur_game_level = 41;
        }
        else
        {
            //게임 난이도 -10
            m_cur_game_level -= 10;
            if (m_cur_game_level < 1)
            {
                m_cur_game_level = 1;
            }
        }

        //이어하기 효과음 재생
        SoundManager.Singleton.Play(Enums.Sound.콜라사용버튼, 1.0f, false);

        // A fresh recipe replaces the failed one, and the input list is cleared with it.
        NextRecipe();
        Draw();
    }

    void OnVideoAdFinished()
    {
        PageManager.Singleton.ChangePage(Enums.Page.Result);
    }
    #endregion
}
