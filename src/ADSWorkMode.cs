/// <summary>
/// Three ad modes: test mode, working mode and off.
/// </summary>
public enum ADSWorkMode
{
    ADS_TestMode,
    ADS_WorkMode,
    ADS_OffMode
}
