/*
 * Filters the global bird-click event down to this bird and kicks it away at most once per flight.
 * It subscribes in Awake. Clicks meant for other birds, clicks on a hidden bird in None state and
 * repeat clicks are ignored until Bird.Fly calls Reset.
 */
using UnityEngine;

[RequireComponent(typeof(Bird))]
public class BirdClick : MonoBehaviour
{
    private Bird bird;

    private bool isClicked;

    public bool isDebug = false;

    private void Awake()
    {
        bird = GetComponent<Bird>();
        CustomInput.OnBirdClick += Click;
    }

    private void OnDestroy()
    {
        CustomInput.OnBirdClick -= Click;
    }

    private void Click(BirdClick bc)
    {
        bool isSameObj = bc == this;
        if (!isSameObj) return;
        if (bird.state == BirdStateMain.None) return;
        if (isClicked) return;

        isClicked = true;
        if(bird.state == BirdStateMain.Fly)
        {
            bird.KickAway();
            Log("Кликнули по летящей птичке.");
        }
        else if (bird.state == BirdStateMain.Seat)
        {
            bird.KickAway();
            Log("Кликнули по сидящей птичке.");
        }
    }

    private void Log(string line)
    {
        if (!isDebug) return;
        Debug.Log(line);
    }

    public void Reset() => isClicked = false;
}
