/*
 * Entry point for the daily reward check. CheckDailyReward asks the attached DailyRewardDownloader
 * to fetch the server date, and the downloader calls back ReceiveDailyRewardData. The result is
 * then broadcast through the static OnDailyRewardChecked event. Subscribers must attach before the
 * callback arrives to be notified.
 */
using UnityEngine;

[RequireComponent(typeof(DailyRewardDownloader))]
public class DailyReward : MonoBehaviour
{
    public delegate void DailyRewardChecked(DailyRewardArgs e);
    public static event DailyRewardChecked OnDailyRewardChecked;

    public static DailyReward instance { get; private set; }
    public static bool isInitialized { get { return (instance != null); } }

    private DailyRewardDownloader downloader;

    private void Awake()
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
        downloader = GetComponent<DailyRewardDownloader>();
    }


    public void CheckDailyReward()
    {
        downloader.TryToDownloadDailyRewardInfo(this);
    }


    public void ReceiveDailyRewardData(DailyRewardArgs args)
    {
        Debug.Log("Arguments of daily reward: need to receive = " + args.needToReward + ", dayNumb = " + args.dayNumb);

        NotifyAboutReward(args);
    }

    private void NotifyAboutReward(DailyRewardArgs args)
    {
        if (OnDailyRewardChecked != null)
        {
            OnDailyRewardChecked(args);
        }
    }

    [ContextMenu("Clear daily reward info")]
    private void Reset()
    {
        DailyRewardLoader.CleanDailyRewardInfo();
    }
}
