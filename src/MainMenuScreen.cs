/*
 * Runs the main menu buttons, each of which first checks that the GDPR agreement was received and
 * otherwise opens the GDPR screen instead. Play and Shop hide the menu and switch to another
 * screen. Settings and Bank open on top without hiding it. Showing the menu hides the base objects
 * and, from the second show on, asks the rate-me screen to appear.
 */
using UnityEngine;

public class MainMenuScreen : UIScreen
{
    public static MainMenuScreen instance;

    bool notFirstPlay;

    /// <summary>
    /// Only the singleton is set here; the base Initialize is not called.
    /// </summary>
    public override void Initialize()
    {
        instance = this;
    }

    public void OnPlayBtnClick()
    {
        if (GDPRAgreementReceived())
        {
            HideAnim();

            SFX.instance.PlayClickSFX();

            GameScreen.instance.ShowAnim();
            BaseObjects.instance.Show();
            GameManager.instance.PrepareForStart();
        }
    }

    public void OnShopBtnClick()
    {
        if (GDPRAgreementReceived())
        {
            HideAnim();

            SFX.instance.PlayClickSFX();
            BaseObjects.instance.ShowOnlyPlatform();
            ShopScreen.instance.ShowAnim();
        }
    }

    public void OnSettingsBtnClick()
    {
        if (GDPRAgreementReceived())
        {
            SFX.instance.PlayClickSFX();
            SettingsScreen.instance.ShowAnim();
        }
    }

    public override void ShowAnim()
    {
        base.ShowAnim();

        // Hides the base objects that Play shows and Shop shows partly.
        BaseObjects.instance.Hide();
        TryToShowRateMe();
    }

    private void TryToShowRateMe()
    {
        // The first show at startup is skipped. Later shows only request the rate-me screen, which
        // then applies its own conditions. The flag is kept in memory only.
        if (notFirstPlay)
            RateMeScreen.instance.ShowAnim();

        notFirstPlay = true;
    }

    public void OnBankBtnClick()
    {
        if (GDPRAgreementReceived())
        {
            SFX.instance.PlayClickSFX();
            BankScreen.instance.ShowAnim();
        }
    }

    public bool GDPRAgreementReceived()
    {
        if (!GDPRScreen.agreementReceived)
        {
            GDPRScreen.instance.ShowAnim();
            return false;
        }
        else
        {
            return true;
        }
    }
}
