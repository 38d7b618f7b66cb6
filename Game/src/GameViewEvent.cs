/// <summary>
/// Driving controls and actions a game view can report.
/// </summary>
public enum GameViewEvent
{
    Throttle,
    Full,    
    Brake,
    Pause,
    Retry,
    Left,
    Right,
    Horn,
    ChangeCamera
}
