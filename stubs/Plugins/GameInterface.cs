/*
 * Stand-in for the publisher plug-in's callback type: the game subclasses it and registers an
 * instance, which the plug-in pays rewards to.
 */
public abstract class GameInterface
{
    internal static GameInterface registered;

    public void SetInterface(GameInterface gameInterface)
    {
        registered = gameInterface;
    }

    public virtual void AddCoins(int coins)
    {
    }
}
