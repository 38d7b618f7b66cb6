/*
 * Applies a reward according to the pending free offer in GameMgr.freeType and the active scene.
 */
using UnityEngine.SceneManagement;

public class GameInterfaceImp : GameInterface
{
    /// <summary>
    /// For the life offer the coins argument is ignored. Outside the Garage it closes the over
    /// panel and continues the run.
    /// </summary>
    public override void AddCoins(int coins)
    {
        if (GameMgr.Instance.freeType == Free.FreeLife)
        {
            if (SceneManager.GetActiveScene().name != "Garage")
            {
                OverViewPresenter.Instance.HidePanel();
                GameMgr.Instance.ContinueGame();
            }
        }
        else if (GameMgr.Instance.freeType == Free.FreeCoins)
        {
            // In the Garage the coins offer adds the coins and shows a tip naming the amount.
            if (SceneManager.GetActiveScene().name == "Garage")
            {
                PlayerManager.Instance.player.Coins += coins;
                TipViewPresenter.Instance.UpdateTipMessage("Got " + coins + " Coins.");
            }
        }

        // This second check covers the coins offer outside the Garage, where coins are added with
        // no tip. Between the two blocks, coins are credited once in any scene.
        if (GameMgr.Instance.freeType == Free.FreeCoins)
        {
            if (SceneManager.GetActiveScene().name != "Garage")
            {
                PlayerManager.Instance.player.Coins += coins;
            }
        }
    }
}
