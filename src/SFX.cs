/*
 * Plays one-shot sound effects through an AudioSource on the same GameObject. That source is kept
 * in a static field set by the last SFX to wake, so the static Play methods need that Awake to
 * have run first. The parameterless instance methods wrap Play for each named clip.
 */
using UnityEngine;

public class SFX : MonoBehaviour
{
    public static SFX instance;

    public AudioClip menuClickSFX;
    public AudioClip exitToMenuSFX;
    [SerializeField] private AudioClip nextLevelSFX;
    [SerializeField] private AudioClip startGameSFX;
    [SerializeField] private AudioClip purchaseSucceedSFX;
    [SerializeField] private AudioClip purchaseFailSFX;
    [SerializeField] private AudioClip stopGameSFX;

    static AudioSource source;

    void Awake()
    {
        CreateSingleton();
        Initialize();
    }
    private void CreateSingleton()
    {
        instance = this;
    }
    private void Initialize()
    {
        source = GetComponent<AudioSource>();
    }

    /// <summary>
    /// Uses the current AudioSettings.sfxVolume as the volume scale, so at 0 the clip is silent.
    /// </summary>
    public static void Play(AudioClip sound)
    {
        source.PlayOneShot(sound, AudioSettings.sfxVolume);
    }
    /// <summary>
    /// Skips the clip while the source is playing anything, including one-shots.
    /// </summary>
    public static void PlayIfNotPlaying(AudioClip sound)
    {
        if (source.isPlaying == false)
        {
            source.PlayOneShot(sound, AudioSettings.sfxVolume);
        }
    }

    public void PlayClickSFX()
    {
        Play(menuClickSFX);
    }
    public void PlayExitToMenuSFX()
    {
        Play(exitToMenuSFX);
    }
    public void PlayNextLevelSFX()
    {
        Play(nextLevelSFX);
    }
    public void PlayStartGameSFX()
    {
        Play(startGameSFX);
    }
    public void PlayPurchaseSucceedSFX()
    {
        Play(purchaseSucceedSFX);
    }
    public void PlayPurchaseFailSFX()
    {
        Play(purchaseFailSFX);
    }
    public void PlayStopGameSFX()
    {
        Play(stopGameSFX);
    }
}
