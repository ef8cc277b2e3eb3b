/*
 * Counts calls to NeedToShowAD. On every balanceCountForAD-th call it starts a skippable ad tagged
 * StartSession and clears the count. ADS also clears the count after a double-money reward.
 */
using UnityEngine;

public class ADSSessionTracker : MonoBehaviour
{
    public static ADSSessionTracker instance;

    private int currentBalanceCount;
    public int balanceCountForAD = 4;

    private void Awake()
    {
        CreateSingleton();
    }

    private void CreateSingleton()
    {
        instance = this;
    }


    public bool NeedToShowAD()
    {
        currentBalanceCount += 1;
        Debug.Log("Current balance count: " + currentBalanceCount);

        // With the default of 4, the fourth call returns true and the count restarts from 0.
        if (currentBalanceCount >= balanceCountForAD)
        {
            ShowAD();
            Reset();

            return true;
        }

        return false;
    }

    private void ShowAD()
    {
        ADS.instance.ShowSkippedVideo(ADSResult.StartSession);
    }

    public void Reset()
    {
        currentBalanceCount = 0;
    }
}
