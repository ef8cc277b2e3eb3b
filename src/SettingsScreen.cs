/*
 * Runs the settings screen. The two sliders are tied to the AudioSettings volumes through
 * listeners that are added in OnEnable and removed in OnDisable. A button switches the language
 * between English and Russian. On show, the sliders and the language label are filled from the
 * current settings.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingsScreen : UIScreen
{
    public static SettingsScreen instance;

    public Slider sfxVol;
    public Slider musicVol;

    public Text languageField;

    public override void Initialize()
    {
        base.Initialize();
        CreateSingleton();
    }

    void CreateSingleton()
    {
        instance = this;
    }

    private void OnEnable()
    {
        // Each enable adds the listeners once and each disable removes them, so they never stack
        // across enable cycles.
        sfxVol.onValueChanged.AddListener(OnSFXVolumeChanged);
        musicVol.onValueChanged.AddListener(OnMusicVolumeChanged);
    }

    void OnSFXVolumeChanged(float value)
    {
        AudioSettings.SetVolumeSFX(value);
    }

    void OnMusicVolumeChanged(float value)
    {
        AudioSettings.SetVolumeMusic(value);
    }

    private void OnDisable()
    {
        sfxVol.onValueChanged.RemoveListener(OnSFXVolumeChanged);
        musicVol.onValueChanged.RemoveListener(OnMusicVolumeChanged);
    }

    #region Localization settings
    public void OnSwitchLanguageBtnClick()
    {
        // Only English and Russian are switched. With any other current language nothing changes,
        // but the click sound still plays and the label is refreshed.
        if(LocalizationProperties.currentLanguage == SystemLanguage.English)
        {
            LocalizationProperties.instance.SetLanguage(SystemLanguage.Russian);
        }
        else if(LocalizationProperties.currentLanguage == SystemLanguage.Russian)
        {
            LocalizationProperties.instance.SetLanguage(SystemLanguage.English);
        }

        SFX.instance.PlayClickSFX();
        SetupLanguageText();
    }
    #endregion

    public void OnBackBtnClick()
    {
        HideAnim();
        SFX.instance.PlayClickSFX();
    }

    public override void ShowAnim()
    {
        SetupScreen();
        base.ShowAnim();
    }

    void SetupScreen()
    {
        // Setting Slider.value fires onValueChanged when the value differs, so while the listeners
        // are attached these lines send the stored volume back through AudioSettings.
        sfxVol.value = AudioSettings.sfxVolume;
        musicVol.value = AudioSettings.musicVolume;

        SetupLanguageText();
    }

    void SetupLanguageText()
    {
        // For a language other than the two listed, the label keeps its previous text.
        if (LocalizationProperties.currentLanguage == SystemLanguage.English)
        {
            languageField.text = LocalizationDictionary.GetWords("ID_ENGLISH");
        }
        else if (LocalizationProperties.currentLanguage == SystemLanguage.Russian)
        {
            languageField.text = LocalizationDictionary.GetWords("ID_RUSSIAN");
        }
    }
}
