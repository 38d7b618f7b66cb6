/// <summary>
/// Defines the game state.
/// </summary>
public enum GameState
{
    /// <summary>
    /// The menu's InitPanel sets HOME, and the pause panel sets PAUSE after its delay.
    /// </summary>
    HOME,
    CARSSELECT,
    PAUSE,
    OVER,
    PLAY,
    LEVEL
}
