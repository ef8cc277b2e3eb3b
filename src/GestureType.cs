/// <summary>
/// Gesture kinds: none, tap, double tap, hold, move and four swipes.
/// </summary>
public enum GestureType
{
    None,
    Tap,
    DoubleTap,
    Hold,
    Move,
    SwipeLeft,
    SwipeRight,
    SwipeUp,
    SwipeDown
}
