/*
 * Starts the music through MusicPlayer on the music source taken from AudioSettings, whose Awake
 * must already have run. It then checks the source every 0.2 seconds and switches to the next clip
 * just before the current one ends.
 */
using System.Collections;
using UnityEngine;

public class OST : MonoBehaviour
{
    private const float OBSERVING_DELAY = 0.2f;
    private const float PLAY_CHECKPOINT = 0.4f;

    public MusicPlayer player;
    private AudioSource source;

    private void Start()
    {
        source = AudioSettings.instance.GetSourceMusic();

        player.Initialize(source);
        player.PlayNext();
        StartObservePlayer();
    }

    private void StartObservePlayer()
    {
        // Stopping by name ends any loop started with the same string, so only one observer runs
        // at a time.
        StopCoroutine("ObservePlayerAsync");
        StartCoroutine("ObservePlayerAsync");
    }
    private IEnumerator ObservePlayerAsync()
    {
        WaitForSeconds delayTime = new WaitForSeconds(OBSERVING_DELAY);

        while (true)
        {
            yield return delayTime;

            CheckPlayerState();
        }
    }
    private void CheckPlayerState()
    {
        float nowTime = source.time;
        float totalTime = source.clip.length;
        // Seconds left in the clip. For a 120 s clip at 119.7 s this is 0.3, which is within 0.4,
        // so the next track starts.
        float end = totalTime - nowTime;

        if (end <= PLAY_CHECKPOINT)
        {
            player.PlayNext();
            StartObservePlayer();
        }
    }
}
