using UnityEngine;

/// <summary>
/// Made by the menu scene and kept across scene loads; the gameplay scene reaches it through
/// _instance. Its GameObject carries the AudioListener that the gameplay scene switches.
/// </summary>
public class SoundManager_Script : MonoBehaviour
{
    public static SoundManager_Script _instance;

    public AudioClip gpSound;
    public AudioClip levelFail;
    public AudioClip levelComplete;
    public AudioClip buttonClick;

    public AudioSource musicSource;
    public AudioSource effectsSource;

    private void Awake()
    {
        _instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void playMusic_Sound(AudioClip clip)
    {
        musicSource.clip = clip;
        musicSource.Play();
    }
    public void gp_Sound_Stop()
    {
        musicSource.Stop();
    }
    public void gp_Sound_Resume()
    {
        musicSource.Play();
    }
    public void buttonClickSound()
    {
        effectsSource.clip = buttonClick;
        effectsSource.Play();
    }
    public void levelFail_Or_CompleteSound(AudioClip clip)
    {
        effectsSource.clip = clip;
        effectsSource.Play();
    }
    public void Stop_levelFail_Or_CompleteSound()
    {
        effectsSource.Stop();
    }
}
