/*
 * Shows one of two child visuals for a bird, seated or flying, and state None hides both. Mirror
 * turns both children 180 degrees about Y to face the other way, and Mirror(false) returns them to
 * 0, so the facing survives state changes.
 */
using UnityEngine;

public class BirdSkinController : MonoBehaviour {

    public GameObject seatState;
    public GameObject flyState;

    public BirdState state;

    public void SetBirdState(BirdState _state)
    {
        state = _state;
        switch(state)
        {
            case BirdState.Fly:
                SetFlyState();
                break;

            case BirdState.Seat:
                SetSeatState();
                break;

            case BirdState.None:
                DisableSkin();
                break;
        }
    }

    void SetFlyState()
    {
        seatState.SetActive(false);
        flyState.SetActive(true);
    }

    void SetSeatState()
    {
        seatState.SetActive(true);
        flyState.SetActive(false);
    }

    void DisableSkin()
    {
        seatState.SetActive(false);
        flyState.SetActive(false);
    }

    public void Mirror(bool state = true)
    {
        Vector3 rot = new Vector3(0, 180, 0);
        if (state != true) {
            rot.y = 0;
        }
        seatState.transform.localEulerAngles = rot;
        flyState.transform.localEulerAngles = rot;
    }
}
