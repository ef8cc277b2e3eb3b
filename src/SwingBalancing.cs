/*
 * Tilts the swing about z (degrees, positive is counterclockwise) while SwingState is playing.
 * Level is unstable: the angle feeds its own acceleration, seated birds add theirs, each landing
 * kicks the angular velocity and the player's horizontal axis counters. Past maxAngle the swing
 * falls and the game stops.
 */
using UnityEngine;

public class SwingBalancing : MonoBehaviour
{
    public static SwingBalancing instance;

    const float MAX_START_ANGLE = 1;

    public float instability = 0.3f;
    public float inputPower = 40;
    public float birdImpulse = 10;
    public float maxAngle = 30;

    float angle;
    float angularVelocity;
    float birdsAcceleration;

    void Awake()
    {
        CreateSingleton();
    }

    void CreateSingleton()
    {
        instance = this;
    }

    void Update()
    {
        if (SwingState.IsPlaying && !GameManager.isPaused)
            Balance();
    }

    void Balance()
    {
        float acceleration = instability * angle + birdsAcceleration - inputPower * CustomInput.horizontalAxis;
        angularVelocity += acceleration * Time.deltaTime;
        angle += angularVelocity * Time.deltaTime;
        ApplyAngle();

        if (Mathf.Abs(angle) > maxAngle)
            Fall();
    }

    void ApplyAngle()
    {
        transform.localEulerAngles = new Vector3(0, 0, angle);
    }

    void Fall()
    {
        StopSwinging();
        GameManager.instance.StopGame();
    }

    public void StopSwinging()
    {
        SwingState.instance.StopSwing();
    }

    public void ResetSwingBalancing()
    {
        angle = 0;
        angularVelocity = 0;
        birdsAcceleration = 0;
        ApplyAngle();
    }

    public void StartWithReset()
    {
        ResetSwingBalancing();
        angle = Random.Range(-MAX_START_ANGLE, MAX_START_ANGLE);
    }

    public void IncreaseAcceleration(float acceleration)
    {
        birdsAcceleration += acceleration;
    }

    public void DecreaseAcceleration(float acceleration)
    {
        birdsAcceleration -= acceleration;
    }

    public void StartBirdImpulse(int clockwise)
    {
        angularVelocity -= birdImpulse * clockwise;
    }
}
