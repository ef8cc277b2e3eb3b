/*
 * Downloads the server date text in a coroutine and reports to the DailyReward client. On success
 * the client gets a parsed DailyRewardArgs. On a network error, or when the request outlasts
 * timeToBreak seconds, it gets noReward.
 */
using System.Collections;
using UnityEngine;

public class DailyRewardDownloader : MonoBehaviour
{
    private DailyReward dailyRewardClient;

    public string url = "https://time-service.example/GetTime.php";
    public float timeToBreak = 2f;


    public void TryToDownloadDailyRewardInfo(DailyReward _client)
    {
        dailyRewardClient = _client;

        // Stopping by name first means a repeated request replaces any download still in progress.
        StopCoroutine("DownloadInfoAsync");
        StartCoroutine("DownloadInfoAsync");
    }

    private IEnumerator DownloadInfoAsync()
    {
        Debug.Log("Старт получения даты с сервера: " + url);

        WWW www = new WWW(url);
        float time = 0f;

        // Polled each frame, with elapsed time summed from Time.deltaTime. With timeToBreak 2, the
        // attempt is abandoned once more than two seconds of frames have passed.
        while (!www.isDone)
        {
            time = GetAndCheckNextTimeStep(time);
            yield return null;
        }

        if (IsError(www.error))
        {
            BreakDownloadingInfo();
            yield break;
        }

        ParseDownloadedDateTime(www.text);
    }

    private float GetAndCheckNextTimeStep(float currentTime)
    {
        currentTime += Time.deltaTime;

        if (currentTime > timeToBreak)
        {
            BreakDownloadingInfo();
        }

        return currentTime;
    }

    private void BreakDownloadingInfo()
    {
        StopCoroutine("DownloadInfoAsync");

        dailyRewardClient.ReceiveDailyRewardData(DailyRewardArgs.noReward);
        Debug.Log("Ошибка при загрузке данных. Награда не получена.");
    }

    private bool IsError(string error)
    {
        bool isError = !string.IsNullOrEmpty(error);
        return isError;
    }

    private void ParseDownloadedDateTime(string data)
    {
        DailyRewardArgs args =  DailyRewardParser.ParseAndHandleDownloadedDateTime(data);

        dailyRewardClient.ReceiveDailyRewardData(args);
    }
}
