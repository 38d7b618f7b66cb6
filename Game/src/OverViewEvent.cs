/// <summary>
/// Buttons on the result panel, such as restart, rank, rate and share.
/// </summary>
public enum OverViewEvent
{
    Restart,
    Achievement,
    Menu,
    Free,
    Cancel,
    Rank,
    TG,
    Rate,
    Share
}
