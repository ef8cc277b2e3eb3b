/*
 * Holds the language every lookup reads: Start applies the saved value, and SetLanguage switches
 * it and saves it at once.
 */
using UnityEngine;

public class LocalizationProperties : MonoBehaviour
{
    public static LocalizationProperties instance;

    public static SystemLanguage currentLanguage { get; private set; }

    public IntegerValue language;

    void Awake()
    {
        CreateSingleton();
    }

    void CreateSingleton()
    {
        instance = this;
    }

    void Start()
    {
        // Lookups made before Start see the enum's default value.
        currentLanguage = (SystemLanguage)language.value;
    }

    public void SetLanguage(SystemLanguage newLanguage)
    {
        currentLanguage = newLanguage;
        language.Set((int)newLanguage);
    }
}
