/*
 * Keeps two saved currency balances in static properties. They are loaded from PlayerPrefs when
 * the first Bank wakes and saved after every change. A later duplicate Bank removes its own
 * component without loading. The static add and spend methods save through the instance, so one
 * must exist before they are called. Session earnings are worked out on demand from the current
 * session score.
 */
using UnityEngine;

public class Bank : MonoBehaviour
{
    private string prefKeySimpleMoney = "SIMPLE_MONEY";
    private string prefKeyProMoney = "PRO_MONEY";

    public static Bank instance = null;

    public static int simpleMoney { get; private set; }
    public static int proMoney { get; private set; }
    /// <summary>
    /// Recomputed on every read from SessionScores.totalScores through
    /// ScoresToMoneyConverter.instance, which must already exist.
    /// </summary>
    public int sessionMoney { get => GetSessionMoney(); }

    private int GetSessionMoney()
    {
        int scores = SessionScores.totalScores;
        return ScoresToMoneyConverter.instance.ConvertScoresToMoney(scores);
    }

    private void Awake()
    {
        if (CreateSingleton())
        {
            Load();
        }
    }
    private bool CreateSingleton()
    {
        if (instance != null)
        {
            // Destroy(this) removes only this component, not its GameObject.
            Destroy(this);
            return false;
        }

        instance = this;
        return true;
    }
    private void Load()
    {
        simpleMoney = LoadMoney(prefKeySimpleMoney);
        proMoney = LoadMoney(prefKeyProMoney);
    }
    private int LoadMoney(string prefKey)
    {
        if (!PlayerPrefs.HasKey(prefKey))
        {
            PlayerPrefs.SetInt(prefKey, 0);
        }

        return PlayerPrefs.GetInt(prefKey);
    }

    /// <summary>
    /// The check is inclusive, so a balance of 100 covers a price of 100.
    /// </summary>
    public static bool IsEnoughSimpleMoney(int count)
    {
        return (count <= simpleMoney);
    }
    public static bool IsEnoughProMoney(int count)
    {
        return (count <= proMoney);
    }

    /// <summary>
    /// Does not check the balance. ScrOb_ShopItem.Purchase calls IsEnoughSimpleMoney or
    /// IsEnoughProMoney before spending.
    /// </summary>
    public static void SpendSimpleMoney(int count)
    {
        simpleMoney -= count;
        instance.Save();
    }
    public static void SpendProMoney(int count)
    {
        proMoney -= count;
        instance.Save();
    }

    public static void AddSimpleMoney(int count)
    {
        simpleMoney += count;
        instance.Save();
    }
    public static void AddProMoney(int count)
    {
        proMoney += count;
        instance.Save();
    }

    private void Save()
    {
        PlayerPrefs.SetInt(prefKeySimpleMoney, simpleMoney);
        PlayerPrefs.SetInt(prefKeyProMoney, proMoney);
    }
    /// <summary>
    /// Adds the converted session score to the simple balance and saves it. Calling this twice for
    /// one session adds the amount twice.
    /// </summary>
    public void SaveSessionMoney()
    {
        AddSimpleMoney(sessionMoney);
    }

    [ContextMenu("Add money for test")]
    private void AddSimpleMoneyForTest()
    {
        const int SIMPLE_MONEY_COUNT = 500;

        AddSimpleMoney(SIMPLE_MONEY_COUNT);
    }

    [ContextMenu("Reset money")]
    public void ResetMoney()
    {
        simpleMoney = 0;
        proMoney = 0;

        Save();

        Debug.Log("Money resetted");
    }
}
