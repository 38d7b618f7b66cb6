/*
 * Resource manager singleton. GameContext creates it once; the constructor registers the
 * instance, like MapManager's.
 */
public class ResManager
{
    public static ResManager Instance;

    public ResManager()
    {
        Instance = this;
    }
}
