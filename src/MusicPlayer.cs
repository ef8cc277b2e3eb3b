/*
 * Shuffles the assigned clips into a play list and plays them in a loop on the AudioSource passed
 * to Initialize. Initialize must be called before PlayNext.
 */
using System.Collections.Generic;
using UnityEngine;

public class MusicPlayer : MonoBehaviour
{
    public AudioClip[] tracks;

    private List<AudioClip> playList;
    private AudioSource source;
    private int currentMusicIndex;

    public void Initialize(AudioSource _source)
    {
        source = _source;

        currentMusicIndex = 0;

        CreatePlayList();
    }
    /// <summary>
    /// Picks a random clip from a shrinking copy of tracks, so each entry appears once per call.
    /// The list is not cleared first, so a second call appends another shuffled round.
    /// </summary>
    public void CreatePlayList()
    {
        InitializePlayList();

        List<AudioClip> trackList = new List<AudioClip>();

        trackList.AddRange(tracks);

        for (int i = 0; i < tracks.Length; i++)
        {
            AudioClip track = GetRandomTrackFromList(trackList);

            playList.Add(track);

            trackList.Remove(track);
        }
    }
    private void InitializePlayList()
    {
        if(playList == null)
        {
            playList = new List<AudioClip>();
        }
    }
    private AudioClip GetRandomTrackFromList(List<AudioClip> list)
    {
        // With int arguments, Random.Range excludes the upper bound, so the index always stays
        // inside the list.
        int randomIndex = Random.Range(0, list.Count);

        return list[randomIndex];
    }

    /// <summary>
    /// Advances the index before playing, so after Initialize the first clip played is at index 1.
    /// With three clips the order is 1, 2, 0, 1; with one clip the index wraps back to 0.
    /// </summary>
    public void PlayNext()
    {
        currentMusicIndex = NextClampedIndex(currentMusicIndex); 

        source.Stop();
        source.clip = playList[currentMusicIndex];
        source.Play();
    }
    private int NextClampedIndex(int currentIndex)
    {
        currentIndex++;

        if (currentIndex >= playList.Count)
        {
            currentIndex = 0;
        }

        return currentIndex;
    }
}
