/// <summary>
/// Three states, none, flying and seated, matching BirdState's values.
/// </summary>
public enum BirdStateMain
{
    None,
    Fly,
    Seat
}
