/// <summary>
/// Free rewards: coins or an extra life.
/// </summary>
public enum Free
{
    FreeCoins,
    FreeLife
}
