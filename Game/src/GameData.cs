/// <summary>
/// An empty class with only a parameterless constructor that does nothing.
/// </summary>
public class GameData {

	public GameData ()
	{
	}
}
