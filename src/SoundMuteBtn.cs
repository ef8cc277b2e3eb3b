/*
 * Toggles all sound through AudioSettings and keeps the icon in step with the current state, both
 * on enable and after each click.
 */
using UnityEngine;

public class SoundMuteBtn : MonoBehaviour
{
    public GameObject soundActiveIcon;

    void OnEnable()
    {
        UpdateState();
    }

    void UpdateState()
    {
        bool soundWasActive = AudioSettings.isSoundActive;
        soundActiveIcon.SetActive(soundWasActive);
    }

    public void OnMuteBtnClick()
    {
        bool soundWasActive = AudioSettings.isSoundActive;
        AudioSettings.instance.SetActiveSounds(!soundWasActive);
        UpdateState();
    }
}
