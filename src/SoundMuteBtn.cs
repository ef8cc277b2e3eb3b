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
        bool soundWasActive = AudioSettings.isMute;
        soundActiveIcon.SetActive(soundWasActive);
    }

    public void OnMuteBtnClick()
    {
        bool soundWasActive = AudioSettings.isMute;
        AudioSettings.instance.SetActiveSounds(!soundWasActive);
        UpdateState();
    }
}
