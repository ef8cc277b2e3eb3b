/// <summary>
/// Two control kinds, one for Android and one for PC.
/// </summary>
public enum ControlType
{
    Android,
    PC
}
