using UnityEngine;

/// <summary>
/// Plays the music and the sound effects. Clips are loaded by tag from Resources "Audio/TAG"; the
/// first source plays the music, the second the effects.
/// </summary>
public class AudioManager : Singleton<AudioManager>
{
    public enum AudioTag
    {
        ATTACK1, ATTACK2, ATTACK3, BAAM, BASIC_TICK, BGM_MAIN, BGM_MAP, BGM_PLAY, BGM_SHOP, BGM_STORY,
        BIGBOMB, BUTTON, BUTTON2, BUTTON3, BUTTON4, BUTTON5, CHIMES, GAMEOVER, GAMEOVER_VOICE, HIT_POT,
        ITEM_GET, LEVELUP, MOB_SKILL_DAMAGED, POTION_USE, PRESENT, QUEST_COMPLETE, SKILL_A, SKILL_A_CAST,
        SKILL_B, SKILL_BOMB_CAST, SKILL_B_CAST, SKILL_C, SKILL_C_CAST, UH_OH
    }

    AudioSource musicSource;
    AudioSource effectSource;

    public override void Awake()
    {
        base.Awake();
        musicSource = gameObject.AddComponent<AudioSource>();
        effectSource = gameObject.AddComponent<AudioSource>();
    }

    AudioClip Clip(AudioTag tag)
    {
        return Resources.Load<AudioClip>("Audio/" + tag);
    }

    /// <summary>
    /// The music loops, muted while IsBGMOn is off.
    /// </summary>
    public void PlayBGM(AudioTag tag)
    {
        musicSource.clip = Clip(tag);
        musicSource.loop = true;
        musicSource.mute = !Singleton<PlayerPrefsManager>.Instance.IsBGMOn;
        musicSource.Play();
    }

    public void CheckSoundOnOff()
    {
        musicSource.mute = !Singleton<PlayerPrefsManager>.Instance.IsBGMOn;
    }

    public void StopBGM()
    {
        musicSource.Stop();
    }

    public void Play(AudioTag tag)
    {
        if (Singleton<PlayerPrefsManager>.Instance.IsSoundOn)
            effectSource.PlayOneShot(Clip(tag));
    }

    public void PlayEffect(AudioTag tag, bool loop = false)
    {
        if (!Singleton<PlayerPrefsManager>.Instance.IsSoundOn)
            return;
        effectSource.clip = Clip(tag);
        effectSource.loop = loop;
        effectSource.Play();
    }

    public void StopEffect()
    {
        effectSource.Stop();
    }
}
