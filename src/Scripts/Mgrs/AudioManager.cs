/*
 * Plays the music, the effects and the voices through one lasting instance. The getter creates it
 * on first use, and AddComponent runs Awake at once, so the four child sources exist before any
 * play call reaches them. Each play call goes through Play, which does nothing while its switch is
 * off and otherwise loads the clip from Resources and starts it, replacing what that source held.
 * The music's track name is kept so that PlayBG and the music switch can restart the same track.
 */
using UnityEngine;

/// <summary>
/// Plays the background music, the sound effects and the voices (from the current language's folder),
/// each on its own AudioSource ("music", "sound", "other", "voice"), and obeys the settings' switches.
/// </summary>
public class AudioManager : MonoBehaviour
{
    private const string MusicPath = "Audio/Music/";
    private const string SoundPath = "Audio/Sound/";
    private const string VoicePath = "Audio/Voice/";

    private static AudioManager _instance;
    public static AudioManager instance
    {
        get
        {
            if (_instance == null)
            {
                var tmp = new GameObject("AudioManager");
                _instance = tmp.AddComponent<AudioManager>();
            }
            return _instance;
        }
    }

    private AudioSource musicSource;
    private AudioSource soundSource;
    private AudioSource otherSource;
    private AudioSource voiceSource;

    private string voiceLoadPath = "English";
    private string bgName = "bg";
    private bool isMusicOn = true;
    private bool isSoundOn = true;
    private bool isVoiceOn = true;

    void Awake()
    {
        _instance = this;
        // Kept across scene loads, so the sources and the switches' states outlive the scene that
        // made it.
        DontDestroyOnLoad(gameObject);
        musicSource = AddSource("music");
        // Only the music loops; effects and voices play once.
        musicSource.loop = true;
        soundSource = AddSource("sound");
        otherSource = AddSource("other");
        voiceSource = AddSource("voice");
    }

    private AudioSource AddSource(string sourceName)
    {
        GameObject go = new GameObject(sourceName);
        go.transform.SetParent(transform);
        return go.AddComponent<AudioSource>();
    }

    private void Play(AudioSource source, string path, bool isOn)
    {
        // With the switch off the source keeps its old clip and is not started.
        if (!isOn)
        {
            return;
        }
        source.clip = Resources.Load<AudioClip>(path);
        source.Play();
    }

    /// <summary>
    /// Starts the main background music.
    /// </summary>
    public void setBgMusic()
    {
        PlayBG(false);
    }

    /// <summary>
    /// Switches the background music: the games' music when a game starts, the main music when it ends.
    /// </summary>
    public void PlayBG(bool isGame)
    {
        // For example PlayBG(true) loads Audio/Music/gamebg, and the name stays for SetMusicIsOn.
        bgName = isGame ? "gamebg" : "bg";
        musicSource.Stop();
        Play(musicSource, MusicPath + bgName, isMusicOn);
    }

    public void PlaySound(string name)
    {
        Play(soundSource, SoundPath + name, isSoundOn);
    }

    public void PlayOtherSound(string name)
    {
        // A separate source, so an effect played here does not cut off the one on the sound
        // source.
        Play(otherSource, SoundPath + name, isSoundOn);
    }

    public void PlayButtonSound()
    {
        PlaySound("button");
    }

    public void PlayPhotoButtonSound()
    {
        PlaySound("photo");
    }

    public void PlayWrongButton()
    {
        PlaySound("wrong");
    }

    public void PlayVoice(string name)
    {
        // With the default path, PlayVoice("hi") loads Audio/Voice/English/hi; SetVoiceLoadPath
        // changes only later calls.
        Play(voiceSource, VoicePath + voiceLoadPath + "/" + name, isVoiceOn);
    }

    public void SetVoiceLoadPath(string language)
    {
        voiceLoadPath = language;
    }

    public void SetMusicIsOn(bool isOn)
    {
        isMusicOn = isOn;
        // Turning music on restarts the remembered track from its start; turning it off only stops
        // it.
        musicSource.Stop();
        Play(musicSource, MusicPath + bgName, isOn);
    }

    public void SetSoundIsOn(bool isOn)
    {
        isSoundOn = isOn;
        // Turning effects back on starts nothing; only later calls play again.
        if (!isOn)
        {
            soundSource.Stop();
            otherSource.Stop();
        }
    }

    public void SetVoiceIsOn(bool isOn)
    {
        isVoiceOn = isOn;
        if (!isOn)
        {
            voiceSource.Stop();
        }
    }
}
