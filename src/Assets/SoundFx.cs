/*
 * Plays one clip on the object's own AudioSource and can pause or resume it. One-shot playback
 * destroys the object when it ends.
 */
using UnityEngine;
using System.Collections;

// SoundManager 가 효과음마다 복제하는 오브젝트
public class SoundFx : MonoBehaviour
{
    AudioSource audio_source;
    bool m_is_pause = false;

    void Awake()
    {
        audio_source = GetComponent<AudioSource>();
    }

    public void Play(AudioClip p_clip, float p_pitch, bool p_loop)
    {
        audio_source.clip = p_clip;
        audio_source.pitch = p_pitch;
        audio_source.loop = p_loop;
        audio_source.Play();

        // 반복음은 SoundManager.ClearFx 가 지운다
        if (p_loop == false)
        {
            StartCoroutine(DestroyOnEnd());
        }
    }

    public void SetPause(bool p_is_pause)
    {
        m_is_pause = p_is_pause;
        if (p_is_pause == true)
        {
            audio_source.Pause();
        }
        else
        {
            audio_source.UnPause();
        }
    }

    IEnumerator DestroyOnEnd()
    {
        // Paused audio reports isPlaying as false, so m_is_pause keeps the object alive while
        // paused. If nothing is playing at the first check, the object is destroyed at once.
        while (audio_source.isPlaying || m_is_pause)
        {
            yield return null;
        }
        Destroy(gameObject);
    }
}
