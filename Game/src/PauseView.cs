/*
 * Pause panel that attaches PauseViewPresenter on Awake and turns button presses into ViewEvents.
 * Menu and Restart both send LoadScene and are told apart by the payload, 0 or 1. Free Coins
 * records the reward type in GameMgr before sending its event, and Close Settings does nothing
 * here.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseView : ViewMono {
    public GameObject load;
    protected override void Awake()
    {
        base.Awake();
        gameObject.AddComponent<PauseViewPresenter>();
    }
    protected override bool HandButton(GameObject btn)
    {
        // When no listener is attached, the base returns true and the press is ignored.
        if (base.HandButton(btn))
            return true;
        switch (btn.name)
        {

            case "btnResume":
                OnSendMessage(ViewEvent.Resume);
                break;
            case "btnMenu":
                // Payload 0 means back to the menu; the restart button sends 1 with the same
                // event.
                OnSendMessage(ViewEvent.LoadScene, 0);
                break;
            case "btnRestart":
                OnSendMessage(ViewEvent.LoadScene, 1);
                break;

            case "btnSound":
                OnSendMessage(ViewEvent.Sound);
                break;
            case "btnCloseSet":
                break;

            case "btnTG":
                OnSendMessage(ViewEvent.Game1);
                break;

            case "btnLevel":
                OnSendMessage(ViewEvent.Level);
                break;
            case "btnRank":
                OnSendMessage(ViewEvent.Rank);
                break;
            case "btnGetFreeCoins":
                GameMgr.Instance.freeType = Free.FreeCoins;
                OnSendMessage(ViewEvent.FreeCoins);
                break;
        }
        return true;
    }

}
