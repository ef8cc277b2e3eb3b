/*
 * Loads the saved SFX volume, music volume and sound on/off state into static properties when the
 * component wakes, applies them to the two assigned AudioSources, and writes every change back to
 * PlayerPrefs. The last AudioSettings to run Awake becomes the shared instance. The static volume
 * setters clamp the value first, and they only save and apply it when an instance exists. Load
 * ends by calling SetActiveSounds, so the loaded values are also saved straight back.
 */
using UnityEngine;

public class AudioSettings : MonoBehaviour
{
    /// <summary>
    /// Each AudioSettings that wakes overwrites this field, so the most recent one is the shared
    /// instance.
    /// </summary>
    public static AudioSettings instance = null;

    private const string PREF_KEY_SFX = "SFX_VOLUME";
    private const string PREF_KEY_MUSIC = "MUSIC_VOLUME";
    private const string PREF_KEY_SOUND_STATE = "SOUND_STATE";
    
    /// <summary>
    /// First-run value for both volume keys. The sound state defaults to enabled instead.
    /// </summary>
    private const float DEFAULT_SOUND_VOLUME = 0.6f;

    public AudioSource sfxSource;
    public AudioSource musicSource;

    public static bool isInitialized => instance != null;
    public static float sfxVolume { get; private set; }
    public static float musicVolume { get; private set; }
    public static bool isSoundActive { get; private set; }

    /// <summary>
    /// Load needs sfxSource and musicSource to be assigned in the inspector.
    /// </summary>
    private void Awake()
    {
        CreateSingleton();

        Load();
    }
    private void CreateSingleton()
    {
        instance = this;
    }
    private void Load()
    {
        sfxVolume = LoadFloatValue(PREF_KEY_SFX);
        musicVolume = LoadFloatValue(PREF_KEY_MUSIC);
        isSoundActive = LoadBoolValue(PREF_KEY_SOUND_STATE);

        sfxSource.volume = sfxVolume;
        musicSource.volume = musicVolume;

        SetActiveSounds(isSoundActive);
    }
    /// <summary>
    /// Writes the default when the key is missing, so the key always exists after the first read.
    /// </summary>
    private float LoadFloatValue(string prefKey)
    {
        if (NotSavedYet(prefKey))
        {
            PlayerPrefs.SetFloat(prefKey, DEFAULT_SOUND_VOLUME);
        }

        return PlayerPrefs.GetFloat(prefKey);
    }
    private bool NotSavedYet(string prefKey)
    {
        return !PlayerPrefs.HasKey(prefKey);
    }
    private bool LoadBoolValue(string prefKey)
    {
        //Disable(0) or Enable(1)
        if (NotSavedYet(prefKey))
        {
            PlayerPrefs.SetInt(prefKey, 1);
        }

        int isTrue = PlayerPrefs.GetInt(prefKey);

        return Converter.ConvertToBool(isTrue);
    }

    /// <summary>
    /// Turns the GameObjects that hold both sources on or off rather than muting them, then saves
    /// all three values.
    /// </summary>
    public void SetActiveSounds(bool active)
    {
        isSoundActive = active;

        musicSource.gameObject.SetActive(active);
        sfxSource.gameObject.SetActive(active);

        Save();
    }
    /// <summary>
    /// Clamps to 0..1, so 1.4 becomes 1 and -0.2 becomes 0. Without an instance only the static
    /// value changes and nothing is saved, so a later Awake replaces it with the value in
    /// PlayerPrefs.
    /// </summary>
    public static void SetVolumeSFX(float volume)
    {
        sfxVolume = Mathf.Clamp(volume, 0f, 1f);

        if (isInitialized)
        {
            instance.Save();
            instance.sfxSource.volume = sfxVolume;
        } 
    }
    private void Save()
    {
        PlayerPrefs.SetFloat(PREF_KEY_SFX, sfxVolume);
        PlayerPrefs.SetFloat(PREF_KEY_MUSIC, musicVolume);
        PlayerPrefs.SetInt(PREF_KEY_SOUND_STATE, Converter.ConvertToInt(isSoundActive));
    }
    /// <summary>
    /// Follows the same steps as SetVolumeSFX, but for the music source.
    /// </summary>
    public static void SetVolumeMusic(float volume)
    {
        musicVolume = Mathf.Clamp(volume, 0f, 1f);

        if(isInitialized)
        {
            instance.Save();
            instance.musicSource.volume = musicVolume;
        }
    }

    public AudioSource GetSourceMusic()
    {
        return musicSource;
    }
}
