/*
 * A static swing state read through IsPlaying: StartSwing and StopSwing switch it, and it begins
 * as Stop, the enum's default value.
 */
using UnityEngine;

public enum SwingActualState
{
    Stop,
    Swinging
}

public class SwingState : MonoBehaviour
{
    public static SwingState instance;

    public static SwingActualState state { get; private set; }
    public static bool IsPlaying => state != SwingActualState.Stop;

    void Awake()
    {
        CreateSingleton();
    }

    void CreateSingleton()
    {
        instance = this;
    }

    public void StartSwing()
    {
        state = SwingActualState.Swinging;
    }

    public void StopSwing()
    {
        state = SwingActualState.Stop;
    }
}
