/*
 * Shows the end-of-level panel with a win or fail title. Start records where the Restart and Next
 * buttons sit so that Show can place them. On a win both buttons return to their own spots; on a
 * fail Next is hidden and Restart takes Next's spot. Menu loads scene 0 directly, and the other
 * buttons become ViewEvents; OverViewPresenter is attached on Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class OverView : ViewMono {
    public GameObject load;
    Vector3 btnRestartPos;
    Vector3 btnNextPos;

    protected override void Awake()
    {
        base.Awake();
        gameObject.AddComponent<OverViewPresenter>();
    }
    void Start()
    {
        // World positions are read once in Start, before any Show call has moved the buttons.
        btnRestartPos = ButtonDict["btnRestart"].transform.position;
        btnNextPos = ButtonDict["btnNext"].transform.position;
    }

    protected override bool HandButton(GameObject btn)
    {
        switch (btn.name)
        {
            case "btnMenu":
                SceneManager.LoadScene(0);
                break;
            case "btnRestart":
                OnSendMessage(ViewEvent.Restart);
                break;
            case "btnNext":
                OnSendMessage(ViewEvent.Next);
                break;
            case "btnRank":
                OnSendMessage(ViewEvent.Rank);
                break;
            case "btnLevel":
                OnSendMessage(ViewEvent.Achievement);
                break;
            case "btnTG":
                OnSendMessage(ViewEvent.Game1);
                break;
            case "btnRate":
                OnSendMessage(ViewEvent.Rate);
                break;
            case "btnShare":
                OnSendMessage(ViewEvent.Share);
                break;

        }
        return true;
    }

    public void Show(bool isWin)
    {
        if (isWin)
        {
            ButtonDict["btnNext"].gameObject.SetActive(true);
            TextDict["txtTitle"].text = "victory";
            // Both positions are restored, since an earlier fail may have moved Restart onto
            // Next's spot.
            ButtonDict["btnNext"].transform.position = btnNextPos;
            ButtonDict["btnRestart"].transform.position = btnRestartPos;
        }
        else
        {
            ButtonDict["btnNext"].gameObject.SetActive(false);
            TextDict["txtTitle"].text = "fail";
            // Restart moves to the spot Next would use, so it stays in place of the hidden button.
            ButtonDict["btnRestart"].transform.position = btnNextPos;
        }
    }
}
