/*
 * Plays background music and sound effects from clips assigned in the inspector. Awake registers
 * this object as the singleton, so Singleton stays null until Awake runs. BGM and InGame_BGM play
 * on this object's own AudioSource. Every other sound clones the child "AudioSource" object and
 * plays through its SoundFx component. Looping effects are recorded per sound, so they can be
 * paused and cleared and are not started twice. The on/off settings come from DataManager.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundManager : MonoBehaviour
{
    // Sound Clip
    public AudioClip BGM;
    public AudioClip InGame_BGM;
    public AudioClip 카운트_다운;
    public AudioClip 게임시작;
    public AudioClip 레시피_생성;
    public AudioClip 빵이_쌓일_때;
    public AudioClip 치즈가_쌓일_때;
    public AudioClip 양상추가_쌓일_때;
    public AudioClip 양파가_쌓일_때;
    public AudioClip 패티가_쌓일_때;
    public AudioClip 토마토가_쌓일_때;
    public AudioClip 레시피_하나_완성;
    public AudioClip 재료_잘_못_선택;
    public AudioClip 제한시간_종료;
    public AudioClip 게임종료;
    public AudioClip 랭킹_역전_화면;
    public AudioClip 랭킹_역전_표현;
    public AudioClip 피버버튼;
    public AudioClip UI버튼;
    public AudioClip 콜라사용버튼;
    public AudioClip 피버준비;
    public AudioClip 피버종료;

    static SoundManager singleton = null;
    public static SoundManager Singleton
    {
        get { return singleton; }
    }
    AudioSource audio_bgm;
    GameObject audio_fx_object;
    /// <summary>
    /// Holds looping effects only, one per sound value; one-shot effects are never stored here.
    /// </summary>
    Dictionary<Enums.Sound, SoundFx> dic_sound;


    void Awake()
    {
        singleton = this;
        audio_bgm = GetComponent<AudioSource>();
        audio_fx_object = transform.Find("AudioSource").gameObject;
        dic_sound = new Dictionary<Enums.Sound, SoundFx>();
        // 0.9 is the full-volume level; SetVolumeBGM applies the same factor.
        audio_bgm.volume = 0.9f;
    }

    /// <summary>
    /// Resuming calls Play, which restarts the current clip from the start, even if it had been
    /// stopped or paused before.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        if (pause == true)
        {
            audio_bgm.Stop();
        }
        else
        {
            audio_bgm.Play();
        }
    }

    public void StopBGM()
    {
        audio_bgm.Stop();
    }

    /// <summary>
    /// Pause keeps the playback position, so UnPause continues from where it left off.
    /// </summary>
    public void SetPauseBGM(bool p_is_pause)
    {
        if (p_is_pause == true)
        {
            audio_bgm.Pause();
        }
        else
        {
            audio_bgm.UnPause();
        }
    }

    /// <summary>
    /// Only looping effects are tracked, so pausing a one-shot sound does nothing.
    /// </summary>
    public void SetPauseFXM(bool p_is_pause, Enums.Sound p_sound)
    {
        if (dic_sound.ContainsKey(p_sound) == true)
        {
            dic_sound[p_sound].SetPause(p_is_pause);
        }
    }

    public void SetVolumeBGM(float param_volume)
    {
        // For example, 1 gives 0.9 and 0.5 gives 0.45.
        audio_bgm.volume = param_volume * 0.9f;
    }

    public void SetPitchBGM(float param_pitch)
    {
        audio_bgm.pitch = param_pitch;
    }

    /// <summary>
    /// Pitch and loop are passed only to effects; the two BGM sounds ignore them.
    /// </summary>
    public void Play(Enums.Sound sound, float param_pitch = 1f, bool param_loop = false)
    {
        // 배경음악 플레이 : Enums.Sound.BGM, InGame_BGM는 배경음악 파일 오브젝트
        if (sound == Enums.Sound.BGM || sound == Enums.Sound.InGame_BGM)
        {
            PlayBGM(sound);
        }
        // 이펙트음 플레이
        else
        {
            PlayFx(sound, param_pitch, param_loop);
        }
        GameUtil.DebugLog(string.Format("Play_Sound : {0}", sound.ToString()));

    }

    /// <summary>
    /// Steps the enumerator once per entry and destroys each looping effect's object, then empties
    /// the map. Untracked one-shot effects are left playing.
    /// </summary>
    public void ClearFx()
    {
        Dictionary<Enums.Sound, SoundFx>.Enumerator enumerator = dic_sound.GetEnumerator();
        for (int idx = 0; idx < dic_sound.Count; idx++)
        {
            bool move_next = enumerator.MoveNext();
            if (move_next == true)
            {
                Destroy(enumerator.Current.Value.gameObject);
            }
        }
        dic_sound.Clear();
    }


    // 배경음악
    void PlayBGM(Enums.Sound sound)
    {
        // When BGM is off, the clip still plays at volume 0, so the setting is applied again on
        // each BGM start.
        if(DataManager.Singleton.GameData.isBgmOn == false)
        {
            SetVolumeBGM(0);
        }
        else
        {
            SetVolumeBGM(1);
        }

        switch (sound)
        {
            case Enums.Sound.BGM:
                audio_bgm.clip = BGM;
                break;
            case Enums.Sound.InGame_BGM:
                audio_bgm.clip = InGame_BGM;
                break;
            default:
                break;
        }
        // Restarts from the beginning even when the same clip is already playing.
        audio_bgm.Play();
    }

    // 사운드 이펙트
    void PlayFx(Enums.Sound sound, float param_pitch = 1f, bool param_loop = false)
    {
        // 사운드 효과음 On/Off 옵션 체크
        if (DataManager.Singleton.GameData.isFxmOn == false)
        {
            // With effects off, no object is cloned at all.
            return;
        }

        // A looping sound already running is not started again. One-shot sounds can overlap
        // freely.
        if (param_loop == true && dic_sound.ContainsKey(sound) == true)
        {
            return;
        }

        GameObject game_object = Instantiate(audio_fx_object);
        SoundFx sound_fx = game_object.GetComponent<SoundFx>();

        if (param_loop == true)
        {
            dic_sound[sound] = sound_fx;
        }

        // Each enum value maps to the clip field of the same name. A new sound needs both a field
        // and a case here, or its clone is created without playing anything.
        switch (sound)
        {
            case Enums.Sound.카운트_다운:
                sound_fx.Play(카운트_다운, param_pitch, param_loop);
                break;
            case Enums.Sound.게임시작:
                sound_fx.Play(게임시작, param_pitch, param_loop);
                break;
            case Enums.Sound.레시피_생성:
                sound_fx.Play(레시피_생성, param_pitch, param_loop);
                break;
            case Enums.Sound.빵이_쌓일_때:
                sound_fx.Play(빵이_쌓일_때, param_pitch, param_loop);
                break;
            case Enums.Sound.치즈가_쌓일_때:
                sound_fx.Play(치즈가_쌓일_때, param_pitch, param_loop);
                break;
            case Enums.Sound.양상추가_쌓일_때:
                sound_fx.Play(양상추가_쌓일_때, param_pitch, param_loop);
                break;
            case Enums.Sound.양파가_쌓일_때:
                sound_fx.Play(양파가_쌓일_때, param_pitch, param_loop);
                break;
            case Enums.Sound.패티가_쌓일_때:
                sound_fx.Play(패티가_쌓일_때, param_pitch, param_loop);
                break;
            case Enums.Sound.토마토가_쌓일_때:
                sound_fx.Play(토마토가_쌓일_때, param_pitch, param_loop);
                break;
            case Enums.Sound.레시피_하나_완성:
                sound_fx.Play(레시피_하나_완성, param_pitch, param_loop);
                break;
            case Enums.Sound.재료_잘_못_선택:
                sound_fx.Play(재료_잘_못_선택, param_pitch, param_loop);
                break;
            case Enums.Sound.제한시간_종료:
                sound_fx.Play(제한시간_종료, param_pitch, param_loop);
                break;
            case Enums.Sound.게임종료:
                sound_fx.Play(게임종료, param_pitch, param_loop);
                break;
            case Enums.Sound.랭킹_역전_화면:
                sound_fx.Play(랭킹_역전_화면, param_pitch, param_loop);
                break;
            case Enums.Sound.랭킹_역전_표현:
                sound_fx.Play(랭킹_역전_표현, param_pitch, param_loop);
                break;
            case Enums.Sound.피버버튼:
                sound_fx.Play(피버버튼, param_pitch, param_loop);
                break;
            case Enums.Sound.UI버튼:
                sound_fx.Play(UI버튼, param_pitch, param_loop);
                break;
            case Enums.Sound.콜라사용버튼:
                sound_fx.Play(콜라사용버튼, param_pitch, param_loop);
                break;
            case Enums.Sound.피버준비:
                sound_fx.Play(피버준비, param_pitch, param_loop);
                break;
            case Enums.Sound.피버종료:
                sound_fx.Play(피버종료, param_pitch, param_loop);
                break;
            default:
                break;
        }
    }

}
