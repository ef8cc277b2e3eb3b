/// <summary>
/// Three values naming an ad outcome: none, session start, doubled money.
/// </summary>
public enum ADSResult
{
    None,
    StartSession,
    DoubleMoneyReward
}
