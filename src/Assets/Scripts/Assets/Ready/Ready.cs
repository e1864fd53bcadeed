/*
 * Shows a countdown before play. Init hides the overlay and keeps its label and callback. Active
 * shows the overlay, plays the countdown sound and starts CountDown, which shows 3, 2, 1 a second
 * apart, plays the start sound, hides the overlay and calls on_ready.
 */
using UnityEngine;
using System.Collections;

public class Ready
{
    #region CONST
    const int COUNT_DOWN = 3;
    #endregion

    Transform trsf_ready = null;
    UILabel lbl_count = null;

    OnEvent on_ready = null;

    public Ready()
    {
    }

    public void Init(Transform param_trsf_ready, OnEvent param_on_ready)
    {
        trsf_ready = param_trsf_ready;
        trsf_ready.gameObject.SetActive(false);

        lbl_count = trsf_ready.Find("Label").GetComponent<UILabel>();

        on_ready = param_on_ready;
    }

    public void Uninit()
    {
        on_ready = null;
        lbl_count = null;
        trsf_ready = null;
    }

    public void Active()
    {
        trsf_ready.gameObject.SetActive(true);
        SoundManager.Singleton.Play(Enums.Sound.카운트_다운);

        // Ready is not a MonoBehaviour, so GameManager runs the coroutine. Each call to Active
        // starts another countdown.
        GameManager.Singleton.StartCoroutine(CountDown());
    }

    // 3초 카운트 다운 후 게임 시작
    IEnumerator CountDown()
    {
        for (int count = COUNT_DOWN; count > 0; count--)
        {
            lbl_count.text = string.Format("{0}", count);
            yield return new WaitForSeconds(1.0f);
        }

        SoundManager.Singleton.Play(Enums.Sound.게임시작);
        trsf_ready.gameObject.SetActive(false);

        if (on_ready != null)
            on_ready();
    }
}
