/// <summary>
/// Result of a daily reward check: whether to reward, and which zero-based day of the cycle.
/// </summary>
public struct DailyRewardArgs
{
    public bool needToReward;
    public int dayNumb;

    public static DailyRewardArgs zeroDay { get { return new DailyRewardArgs() { dayNumb = 0, needToReward = true }; } }
    public static DailyRewardArgs noReward { get { return new DailyRewardArgs() { needToReward = false }; } }
}
