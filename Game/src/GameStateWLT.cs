/// <summary>
/// Game phases, from none and menu through exit, pause, play and over.
/// </summary>
public enum GameStateWLT {
    NONE,
    MENU,
    EXIT,
    PAUSE,
    GAMEPLAY,
    GAMEOVER
}
