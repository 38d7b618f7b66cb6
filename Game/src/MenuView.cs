/*
 * Runs the main menu panel and its button animations. Start caches the rest positions of six
 * buttons and then attaches MenuViewPresenter. Each ShowPanel restores normal time and slides
 * those buttons in from off-screen to their rest positions. Pressing Play bounces the play button
 * and, after 0.3 s, hides the panel and sends Next; the other buttons send their ViewEvents
 * through OnSendMessage.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

public class MenuView : ViewMono
{
    public const string btnMore = "btnMore";
    public const string btnPlay = "btnPlay";
    public const string btnExit = "btnExit";
    public const string btnRate = "btnRate";
    public const string btnShare = "btnShare";



    /// <summary>
    /// Each RectTransform is paired with the localPosition it had at Start, which is the end point
    /// of its slide-in animation.
    /// </summary>
    RectTransform btnExitRct;
    Vector3 btnExitPos;
    RectTransform btnMoreRct;
    Vector3 btnMorePos;
    RectTransform btnPlayRct;
    Vector3 btnPlayPos;
    RectTransform btnRateRct;
    Vector3 btnRatePos;
    RectTransform btnSetRct;
    Vector3 btnSetPos;
    RectTransform btnShareRct;
    Vector3 btnSharePos;

    void Start()
    {
        btnExitRct = ButtonDict[btnExit].GetComponent<RectTransform>();
        btnMoreRct = ButtonDict[btnMore].GetComponent<RectTransform>();
        btnPlayRct = ButtonDict[btnPlay].GetComponent<RectTransform>();
        btnRateRct = ButtonDict[btnRate].GetComponent<RectTransform>();
        btnSetRct = ButtonDict["btnSet"].GetComponent<RectTransform>();
        btnShareRct = ButtonDict[btnShare].GetComponent<RectTransform>();

        btnExitPos = btnExitRct.localPosition;
        btnMorePos = btnMoreRct.localPosition;
        btnPlayPos = btnPlayRct.localPosition;
        btnRatePos = btnRateRct.localPosition;
        btnSetPos = btnSetRct.localPosition;
        btnSharePos = btnShareRct.localPosition;
        // The presenter is attached in Start, after the rest positions have been recorded.
        gameObject.AddComponent<MenuViewPresenter>();
    }

    public override void ShowPanel()
    {
        base.ShowPanel();
        // Time is set back to normal on every show; the slide-in delay and the Play delay use
        // WaitForSeconds, which counts scaled time.
        Time.timeScale = 1;
        StartCoroutine(Show());
    }
    public override void HidePanel()
    {
        base.HidePanel();

    }
    protected override bool HandButton(GameObject btn)
    {
        if (base.HandButton(btn))
            return true;
        switch (btn.name)
        {
            case "btnShop":
                OnSendMessage(ViewEvent.Shop);
                break;
            case btnPlay:
                // The current position is re-read as the start of the two tweens: a 20-unit lift
                // over 0.1 s, then a 200-unit move to the right.
                btnPlayPos = btnPlayRct.localPosition;
                UIAnimation.Instance.TransformPosition(btnPlayRct, btnPlayPos, btnPlayPos + new Vector3(0f, 20f, 0f), 0.1f);
                UIAnimation.Instance.TransformPosition(btnPlayRct, btnPlayPos, btnPlayPos + new Vector3(200f, 0f, 0f), 0.2f, 0.1f);

                // Play waits 0.3 s so the tween is seen before the panel hides.
                StartCoroutine(Play());

                break;
            case btnMore:
                OnSendMessage(ViewEvent.MoreGame);
                break;
            case "btnSet":
                OnSendMessage(ViewEvent.Set);
                break;
            case btnExit:
                OnSendMessage(ViewEvent.Exit);
                break;
            case "btnGame1":
                OnSendMessage(ViewEvent.Game1);
                break;
            case btnRate:
                OnSendMessage(ViewEvent.Rate);
                break;
            case btnShare:
                OnSendMessage(ViewEvent.Share);
                break;
        }
        return true;
    }


    IEnumerator Play()
    {
        yield return new WaitForSeconds(0.3f);
        HidePanel();
        OnSendMessage(ViewEvent.Next);
    }

    IEnumerator Show()
    {
        float time = 0.3f;
        // Offsets are half the screen size in pixels: on a 1920x1080 screen, side buttons start
        // 960 units left or right of rest and Play starts 540 below.
        float width =Screen.width / 2;
        float height = Screen.height / 2;
        // Short pause before the buttons start sliding in.
        yield return new WaitForSeconds(0.2f);
        UIAnimation.Instance.TransformPosition(btnExitRct, btnExitPos + new Vector3(-width, 0f, 0f), btnExitPos, time);
        UIAnimation.Instance.TransformPosition(btnMoreRct, btnMorePos + new Vector3(-width, 0f, 0f), btnMorePos,time);
        UIAnimation.Instance.TransformPosition(btnShareRct, btnSharePos + new Vector3(-width, 0f, 0f), btnSharePos,time);
        UIAnimation.Instance.TransformPosition(btnSetRct, btnSetPos + new Vector3(width, 0f, 0f), btnSetPos,time);
        UIAnimation.Instance.TransformPosition(btnRateRct, btnRatePos + new Vector3(width, 0f, 0f), btnRatePos,time);
        UIAnimation.Instance.TransformPosition(btnPlayRct, btnPlayPos + new Vector3(0f, -height, 0f), btnPlayPos, time);

    }
}
