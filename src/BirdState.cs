/// <summary>
/// Three bird states: none, flying and seated.
/// </summary>
public enum BirdState
{
    None,
    Fly,
    Seat
}
