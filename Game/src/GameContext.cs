/*
 * Sets up the game once: keeps the screen awake, lets only one instance survive, registers the
 * reward interface and creates each manager singleton that does not yet exist.
 */
using UnityEngine;

public class GameContext : MonoBehaviour
{
    public static GameContext Instance;

    public GameObject PlayerPrefab; 

    void Awake()
    {
        // This runs before the duplicate check, so even a copy that destroys itself still applies
        // it.
        Screen.sleepTimeout = SleepTimeout.NeverSleep; 
 
        // A second copy, such as one in a reloaded scene, destroys itself before touching any
        // manager.
        if (Instance)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;

        GameManager.SetPackage("com.balance.doing");
  
        GameInterface imp = new GameInterfaceImp();
        imp.SetInterface(imp);

        // Each manager's constructor assigns its own static Instance, so the result of new is not
        // kept.
        if (SetManager.Instance == null)
        {
            new SetManager();
 
        }

        if (MapManager.Instance == null)
        {
            new MapManager();

        }

        if (GameMgr.Instance == null)
        {
            new GameMgr();

        }

        if (ResManager.Instance == null)
        {
            new ResManager();
        }

        if (PlayerManager.Instance == null)
        {
            new PlayerManager();
        }
    }
}
