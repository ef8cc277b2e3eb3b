/*
 * Shows a one-time agreement screen and keeps the answer in PlayerPrefs under a fixed key. Awake
 * loads the stored flag into the static agreementReceived, which other screens read to decide
 * whether to let the player continue. Once the flag is true, ShowAnim does nothing.
 */
using UnityEngine;

public class GDPRScreen : UIScreen
{
    public static GDPRScreen instance;

    const string PREF_KEY_AGREEMENT = "GDPR_AGREEMENT";

    public string agreementURL;

    public static bool agreementReceived { get; private set; }

    void Awake()
    {
        CreateSingleton();
        Load();
    }

    void CreateSingleton()
    {
        instance = this;
    }

    void Load()
    {
        agreementReceived = PrefsWorker.LoadBool(PREF_KEY_AGREEMENT);
    }

    public override void ShowAnim()
    {
        // After the player has agreed, calls to show this screen are ignored.
        if (!agreementReceived)
            base.ShowAnim();
    }

    public void OnOkBtnClick()
    {
        Save();
        HideAnim();
    }

    void Save()
    {
        agreementReceived = true;
        // The value 1 is what LoadBool reads back as agreed on the next launch.
        PlayerPrefs.SetInt(PREF_KEY_AGREEMENT, 1);
    }

    public void OnLinkBtnClick()
    {
        Application.OpenURL(agreementURL);
    }

    #region Dev mode functions

    [ContextMenu("Clean GDPR info")]
    void ResetGDPRAgreement()
    {
        // Only the stored key is removed here; the static agreementReceived keeps its value until
        // Load runs again.
        PlayerPrefs.DeleteKey(PREF_KEY_AGREEMENT);
        Debug.Log("GDPR Agreement resetted");
    }

    #endregion
}
