/// <summary>
/// Tap events that views send to presenters through OnSendMessage; each presenter's Execute handles
/// only some of them.
/// </summary>
public enum ViewEvent
{
	MoreGame,
	Back, 
	Next,
	LoadScene,
	Exit, 
	Rate,
    Share,
    Rank,
    Level,
    Achievement,
    Set,
    ShowSign,
    FreeCoins,
    Shop,
    Game1,
    Game2,
    Sound,
    Pre,
    Nxt,
    Locked,
    SelectedMap,
    SelectedLevel,
    Resume,
    Restart,
    Menu,
    Pause,
    Jump
}
