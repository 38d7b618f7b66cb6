/// <summary>
/// Thirteen sound-name constants: two BGM tracks, and the rest effects such as click, jump, coin,
/// explosions, fan, bump and door.
/// </summary>
public class MusicName {
	public const string BGMMenu="BGM0";
	public const string BGMGame="BGMGame";
	public const string click="click";//button
	public const string Falling="Marble Falling";//falling
	public const string Jump="Marble Jump";//jump
	public const string Coin="Coin";
	public const string PowerUp="PowerUp";
	public const string PowerUpActivated="PowerUpActivated";
	public const string Mine="Mine Explosion";
	public const string Laser="Laser Explosion";
	public const string	Fan="Fan";
	public const string Bump="Bump";
	public const string	Door="Door";
}
