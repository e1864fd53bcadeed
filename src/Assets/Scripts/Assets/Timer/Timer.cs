/*
 * Countdown shown on a slider. The owner sets a duration with SetTime or SetLimitedTime and calls
 * Update each frame; Update does nothing while paused or in fever, and otherwise subtracts frame
 * time, redraws the fill as the remaining fraction, drives the TimeOverFlag animator parameter and
 * fires the time-over callback on the frame that reaches zero. Clear resets all state and fills
 * the slider.
 */
using UnityEngine;

public class Timer
{
    #region CONST
    /// <summary>
    /// Seconds left at which TimeOverFlag switches from 0 to 1.
    /// </summary>
    const float WARNING_TIME = 1.5f;
    #endregion


    #region FIELD
    OnEvent onTimeOverEvent;

    UISlider slider_timer;

    bool isPause = false;
    bool isFever = false;

    bool is_warning = false;
    bool is_play_warning = false;

    float remain_time = 0;
    float max_time = 0;
    float warning_time = 0.0f;
    #endregion

    Animator m_animator = null;

    #region FUNCTION

    public Timer()
    {
    }
    public void Init(Transform trsf_timer_param, Animator p_animator, OnEvent onTimeOverEvent_param)
    {
        slider_timer = trsf_timer_param.GetComponent<UISlider>();
        m_animator = p_animator;
        onTimeOverEvent = onTimeOverEvent_param;
    }

    public void Uninit()
    {
        slider_timer = null;
        onTimeOverEvent = null;
        m_animator = null;
    }

    public void Clear()
    {
        is_warning = false;
        isPause = false;
        isFever = false;
        slider_timer.value = 1f;
        remain_time = 0f;
        max_time = 0f;
        warning_time = 0.0f;
    }

    public void Update()
    {
        if (isFever == true)
            return;
        if (isPause == true)
            return;


        if (remain_time > 0)
        {
            remain_time -= Time.deltaTime;

            Draw();

            // TimeOverFlag is 0 above 1.5 s, 1 at or below it, then 2 on the crossing frame; e.g.
            // 1.6 s left minus a 0.2 s frame gives 1.4 s and flag 1.
            if (remain_time <= WARNING_TIME)
            {
                m_animator.SetInteger("TimeOverFlag", 1);
            }
            else
            {
                m_animator.SetInteger("TimeOverFlag", 0);
            }

            if (remain_time <= 0f)
            {
                m_animator.SetInteger("TimeOverFlag", 2);
                if (onTimeOverEvent != null)
                    onTimeOverEvent();
            }
        }
    }

    #endregion



    #region PROPERTY
    public bool IsPause
    {
        get { return isPause; }
        set { isPause = value; }
    }
    public bool IsPlayWarning
    {
        get { return is_play_warning; }
        set { is_play_warning = value; }
    }
    public bool IsFever
    {
        get { return isFever; }
        set
        {
            // Entering fever shows a full slider; leaving fever leaves it as is until the next
            // Draw.
            if (isFever == false && value == true)
            {
                slider_timer.value = 1;
            }
            isFever = value;
        }
    }
    public float remainTime
    {
        get { return remain_time; }
    }
    #endregion
    #region PROPERTY - FUNCTION
    public void SetTime(float p_time)
    {
        max_time = remain_time = p_time;
    }
    public void SetLimitedTime(int count)
    {
        max_time = remain_time = DataManager.Singleton.RecipeData.GetLimitedTime(count);
        warning_time = 0.0f;
        is_warning = false;
    }

    public float GetRemainTime()
    {
        return remain_time;
    }

    public int GetTimePassed()
    {
        // Elapsed time in hundredths of a second, each value truncated separately; e.g. max 5.0
        // and remain 3.456 give 500 - 345 = 155.
        return (int)(max_time * 100) - (int)(remain_time * 100);
    }
    #endregion

    public void StartFx()
    {
        float value = Mathf.Lerp(0.0f, 1.0f, 0.15f);
    }

    //현재 워닝상태
    public bool isWarning
    {
        get { return is_warning; }
    }


    #region INTERNAL FUNCTION
    void Draw()
    {
        slider_timer.value = remain_time / max_time;
        // Warning turns on when 30% or less of the time remains, e.g. 1.2 of 4 seconds gives 0.3
        // and true.
        is_warning = (slider_timer.value <= 0.3f);
    }
    #endregion
}
