/*
 * Draws the marble's on-screen texts with the immediate-mode GUI: the clock, the countdown, the
 * held power-up, a checkpoint message for a while and the finish message.
 */
using System.Collections;
using UnityEngine;

public class GUIManager : MonoBehaviour
{
    public string timeToDisplay = "";

    public string countdown = "";

    public string powerUp = "";

    public float checkpointTime = 2f;

    bool showCheckpoint;

    bool showFinish;

    public IEnumerator DrawCheckpoint()
    {
        showCheckpoint = true;
        yield return new WaitForSeconds(checkpointTime);
        showCheckpoint = false;
    }

    public void InFinish()
    {
        showFinish = true;
    }

    void OnGUI()
    {
        DrawLabel(10f, timeToDisplay);
        DrawLabel(50f, countdown);
        DrawLabel(90f, powerUp);
        if (showCheckpoint)
            DrawLabel(130f, "Checkpoint!");
        if (showFinish)
            DrawLabel(170f, "Finish!");
    }

    void DrawLabel(float y, string text)
    {
        if (!string.IsNullOrEmpty(text))
            GUI.Label(new Rect(Screen.width / 2 - 100, y, 200f, 30f), text);
    }
}
