/*
 * A saved integer score tagged with one achievement type.
 */
using UnityEngine;

public enum AchType
{
    KickBirdsAT,
    HoldBirdsAT
}

[CreateAssetMenu(fileName = "Ach Value", menuName = "ScrObs/Ach Value")]
public class AchValue : IntScoresValue
{
    public AchType type;
}
