/*
 * Pushes in-game HUD values (score, current speed, gear, distance, time, a high-speed reading and
 * a background colour) to the GameInfoView held as ViewComponent. Each method passes its argument
 * straight through without checks. The presenter keeps no state of its own, so callers must push
 * every new value.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameInfoViewPresenter : ViewPresenterMono<GameInfoViewPresenter, GameInfoView>
{

    public void ShowOrHideHighSpeed(bool b)
    {
        ViewComponent.ShowOrHideHighSpeed(b);
    }
    public void UpdateHighSpeed(float f)
    {
        ViewComponent.HighSpeedOnce = f;
    }

    public void UpdateScore(int score)
    {
        ViewComponent.Score = score;
    }

    public void UpdateCurrentSpeed(float speed)
    {
        ViewComponent.CurrentSpeed = speed;
    }

    public void UpdateGear(int gear)
    {
        ViewComponent.Gear = gear;
    }
    public void UpdateDistance(float f)
    {
        ViewComponent.Distance = f;
    }
    public void UpdateTime(int t)
    {
        ViewComponent.Time = t;
    }
    public void ShowTimeOrDistance(bool b)
    {
        ViewComponent.ShowTimeOrDistance(b);
    }
    public void SetImgColorBgColor(Color c)
    {
        ViewComponent.ImgTimeBgColor = c;
    }
}
