/*
 * Runs the fever meter. PlusFeverGauge adds points up to 1000 and shows them on a slider. Once the
 * slider is full, OnClick starts a ten-second fever that Update counts down on a timer slider and
 * label, then it calls the end callback. Init must run first, and Active resets state for each
 * round. A PlayerPrefs flag decides whether a helper hint appears after the gauge stays full for
 * three seconds. isFever is shared by OnClick, Update, End and the Respone handlers.
 */
using System.Collections.Generic;
using UnityEngine;
using Enums;

public class FeverTime
{
    /// <summary>
    /// Gauge cap; the slider shows fever_gauge divided by this value.
    /// </summary>
    private const int max_fever_gauge = 1000;
    /// <summary>
    /// Fever length in seconds; it also scales the timer slider and caps the label.
    /// </summary>
    private const float max_fever_time = 10.0f;
    private const float show_helper_time = 3.0f;
    /// <summary>
    /// Stores 1 after the first fever, which Active reads to suppress the helper.
    /// </summary>
    private const string KEY_FEVER_HELPER = "used_fever";

    #region 이벤트들
    private OnEvent onFeverTryEvent;
    private OnEvent onFeverStartEvent;
    private OnEvent onFeverTryEndEvent;
    private OnEvent onFeverEndEvent;

    /// <summary>
    /// Unlike Update's ending, this calls Active, which resets the gauge, timer, helper and flags
    /// before notifying.
    /// </summary>
    private void ResponeFeverEnd(CustomEventArgs param_args)
    {
        isFever = false;

        Active();

        if (onFeverEndEvent != null)
            onFeverEndEvent();
    }

    /// <summary>
    /// Only refills the timer; isFever is left as it is.
    /// </summary>
    private void ResponeFeverStart(CustomEventArgs param_args)
    {
        remain_fever_time = max_fever_time;
        if (onFeverStartEvent != null)
            onFeverStartEvent();
    }

    #endregion

    /// <summary>
    /// FEVER TIME
    /// </summary>
    private Transform trsf_fever;
    private Transform trsf_helper;
    private UISlider slider_fever_gauge;
    private UISlider slider_fever_timer;
    private UILabel lbl_time;
    private ButtonFever btn_fever;
    private bool used_fever = false;
    /// <summary>
    /// Raw gauge points, kept between 0 and the cap.
    /// </summary>
    private float fever_gauge = 0;
    private float remain_fever_time = 0;
    /// <summary>
    /// Time spent with the gauge full, reset after each helper show.
    /// </summary>
    private float helper_time = 0;

    private Animator ani_fever;

    public FeverTime()
    {

    }

    public bool isFever{
        get;
        set;
    }

    public bool isGameover
    {
        get;
        set;
    }

    public void Init(Transform param_trsf_fever, OnEvent param_onFeverTryEvent, OnEvent param_onFeverStartEvent,
        OnEvent param_onFeverTryEndEvent, OnEvent param_onFeverEndEvent)
    {
        trsf_fever = param_trsf_fever;
        // The root and helper start hidden; Active shows the root.
        trsf_fever.gameObject.SetActive(false);
        trsf_helper = trsf_fever.Find("Fever_Helper");
        trsf_helper.gameObject.SetActive(false);
        ani_fever = trsf_fever.GetComponent<Animator>();

        onFeverTryEvent = param_onFeverTryEvent;
        onFeverEndEvent = param_onFeverEndEvent;
        onFeverStartEvent = param_onFeverStartEvent;
        onFeverTryEndEvent = param_onFeverTryEndEvent;
        slider_fever_gauge = trsf_fever.Find("Gauge_bg").GetComponent<UISlider>();
        // The timer slider is found under the fever transform's parent, not among its children.
        slider_fever_timer = trsf_fever.parent.Find("Fever_Timer").GetComponent<UISlider>();

        btn_fever = new ButtonFever();
        btn_fever.Init(trsf_fever.Find("Btn"), OnClick, null);
        lbl_time = trsf_fever.Find("Btn/count/Label").GetComponent<UILabel>();
    }

    /// <summary>
    /// Afterwards the Update, Active and OnClick methods would dereference null fields, so Init
    /// must run again before they are used.
    /// </summary>
    public void Uninit()
    {
        if (btn_fever != null)
            btn_fever.Uninit();

        btn_fever = null;
        lbl_time = null;

        ani_fever = null;

        onFeverTryEvent = null;
        onFeverStartEvent = null;
        onFeverEndEvent = null;
        onFeverTryEndEvent = null;
        slider_fever_gauge = null;
        slider_fever_timer = null;
        trsf_fever = null;
    }

    public void Active()
    {
        trsf_fever.gameObject.SetActive(true);
        trsf_helper.gameObject.SetActive(false);

        fever_gauge = 0;
        remain_fever_time = 0;
        helper_time = 0;
        isFever = false;
        isGameover = false;
        // If the PlayerPrefs key is absent, used_fever keeps its previous value.
        slider_fever_gauge.value = 0;

        //튜토리얼 등장 여부 검사
        if (PlayerPrefs.HasKey(KEY_FEVER_HELPER))
            used_fever = (PlayerPrefs.GetInt(KEY_FEVER_HELPER) == 1);
    }

    public void Deactive()
    {
        trsf_fever.gameObject.SetActive(false);
    }

    public void Update()
    {
        if (isFever)
        {
            // Counts down each frame, taking the timer slider from 1 toward 0.
            remain_fever_time -= Time.deltaTime;
            slider_fever_timer.value =  remain_fever_time / max_fever_time;
            DrawFeverTime();

            // Fever ends once the time goes negative. Unlike ResponeFeverEnd, Active is not
            // called, so the gauge keeps its value.
            if (remain_fever_time < 0)
            {
                isFever = false;
                SoundManager.Singleton.Play(Sound.피버종료, 1, false);
                if (onFeverEndEvent != null)
                    onFeverEndEvent();
            }
        }

        // Reads the slider, not fever_gauge, so a full DrawFeverGauge(float) also starts the
        // helper countdown. This check runs even during fever.
        if (slider_fever_gauge.value >= 1.0f && used_fever == false)
        {
            helper_time += Time.deltaTime;
            if (helper_time >= show_helper_time)
            {
                trsf_helper.gameObject.SetActive(true);
                helper_time = 0;
            }
        }
    }

    //버튼 눌렀을 때
    public void OnClick(BaseButton sendor, CustomEventArgs args)
    {
        // Exact type match; clicks from any other sender are ignored.
        if (sendor.GetType().Equals(typeof(ButtonFever)))
        {
            if (isFever == true)
                return;
            if (slider_fever_gauge.value < 1.0f)
                return;

            // The state is set before the callback check, so without a start callback the fever
            // still runs, only with no sound or animation.
            isFever = true;
            used_fever = true;
            remain_fever_time = max_fever_time;
            PlayerPrefs.SetInt(KEY_FEVER_HELPER, 1);

            if (onFeverStartEvent != null)
            {
                trsf_helper.gameObject.SetActive(false);
                DataManager.Singleton.GameData.showFeverHelper = false;

                SoundManager.Singleton.ClearFx();
                SoundManager.Singleton.Play(Sound.피버버튼, 1, false);
                ani_fever.SetInteger("FeverGaugeFlag", 0);
                onFeverStartEvent();
            }
        }
    }

    //FEVER TIME을 표시한다.
    public void DrawFeverTime()
    {
        // Truncate then add one: 9.3 gives 10 and 0.5 gives 1. The brief negative tail, such as
        // -0.2, truncates to 0 and shows 1.
        int time = (int)(remain_fever_time);
        time = time + 1;

        // A full 10.0 would show 11, so it is capped at 10.
        if (time > max_fever_time)
            time = 10;

        
        lbl_time.text = string.Format("{0}", time);
    }

    //피버 게이지를 올려준다.
    public void PlusFeverGauge(int param_count, float param_remain_time, int param_diff)
    {
        //햄버거 하나당 300점
        int burger_gauge = param_count * 300;

        //남은시간 1초당 5점
        int remain_gauge = (int)(param_remain_time * 100.0f * 0.05f);

        // 500/(diff+3), truncated: diff 0 gives 166, diff 2 gives 100.
        int diff_gauge = (int)((1f / (param_diff + 3f)) * 500f);

        // One burger, 4.0 s left and diff 2 give 300 + 20 + 100 = 420 points.
        fever_gauge += (burger_gauge + remain_gauge + diff_gauge);

        // Drawn before the clamp, so the slider sees the unclamped total.
        DrawFeverGauge();

        // Strictly greater: exactly 1000 plays "Patty_in". Each further gain while capped replays
        // the ready sound.
        if (fever_gauge > max_fever_gauge)
        {
            fever_gauge = max_fever_gauge;

            //피버 버튼에 애니메이션
            PlayFeverAnimator("Patty_on");
            SoundManager.Singleton.Play(Sound.피버준비, 1.2f, true);
        }
        else
        {
            PlayFeverAnimator("Patty_in");
        }
    }

    //피버 애니메이터 플레이
    public void PlayFeverAnimator(string param_ani_name)
    {
        if (ani_fever.enabled == false)
        {
            ani_fever.enabled = true;
        }

        ani_fever.Play(param_ani_name);
    }

    //피버 타임 시도
    public void RequestTryFever(List<RecordInputArgs> param_list_input)
    {
    }

    //피버 타임 끝남
    public void RequestEndFever(int param_fever_burger_count)
    {
    }

    /// <summary>
    /// 피버타임 연출
    /// </summary>
    private void DrawFeverGauge()
    {
        // 420 points give 0.42.
        float fval = fever_gauge / max_fever_gauge;

        if (fval > 0)
        {
            slider_fever_gauge.value = fval;
        }
        else
        {
            slider_fever_gauge.value = 0;
        }
    }

    /// <summary>
    /// Sets the slider from a given fraction without touching fever_gauge. Any positive value fires
    /// FeverTrigger, and 1 or more sets FeverGaugeFlag to 2, which OnClick later sets to 0.
    /// </summary>
    public void DrawFeverGauge(float p_fever_per)
    {
        if(p_fever_per > 0)
            ani_fever.SetTrigger("FeverTrigger");
        if (p_fever_per >= 1.0f)
        {
            SoundManager.Singleton.Play(Sound.피버준비, 1.2f, true);
            ani_fever.SetInteger("FeverGaugeFlag", 2);
        }

        if (p_fever_per > 0)
        {
            slider_fever_gauge.value = p_fever_per;
        }
        else
        {
            slider_fever_gauge.value = 0;
        }
    }

    //피버 끝냄
    public void End()
    {
        // Stops fever and refills the timer without the end sound or callback.
        isFever = false;
        remain_fever_time = max_fever_time;
    }
}
