// The rules that the features rest on, called on the game's classes directly or reached through a session.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Tests the game rules by calling the game classes directly or by driving a scripted session
/// through the base-class helpers `Run`, `Play`, `Wait` and `Obj`. The tests that build scene
/// objects call `Host.Reset` first, so objects from earlier tests do not leak into them. The
/// session tests read the text output or shown state that a script returns.
/// </summary>
public class RuleTests : GameTest
{
    [Fact]
    public void MapKeepsItsHighestLevelAndStoresIt()
    {
        Map map = new Map(2);
        map.CurrentLevel = 5;
        map.CurrentLevel = 3;
        Assert.Equal(3, map.CurrentLevel);
        Assert.Equal(5, map.MaxLevel);
        // A new `Map` built with the same argument reads back 5, so the highest level is stored
        // beyond the instance, while `Map(1)` keeps its own value of 1.
        Assert.Equal(5, new Map(2).CurrentLevel);
        Assert.Equal(1, new Map(1).CurrentLevel);
    }

    [Fact]
    public void CoinsAndTicketsSpendTheWholeBalanceButNoMore()
    {
        PlayerManager manager = new PlayerManager();
        Player player = manager.player;
        // The starting balances are 1000 coins and 10 tickets. Asking for one more than the
        // balance fails and leaves it untouched, and asking for exactly the balance succeeds and
        // leaves zero.
        Assert.False(manager.GetCoins(1001));
        Assert.Equal(1000, player.Coins);
        Assert.True(manager.GetCoins(1000));
        Assert.Equal(0, player.Coins);
        Assert.False(manager.GetTickets(11));
        Assert.Equal(10, player.Tickets);
        Assert.True(manager.GetTickets(10));
        Assert.Equal(0, player.Tickets);
    }

    [Fact]
    public void BestTimeAndStarsKeepTheBest()
    {
        Player player = new Player();
        player.SetBestTime(30f, 4);
        // A slower time of 40 must not replace 30, so lower times count as better. Stars go the
        // other way and keep the higher count, and a level with no stars reads 0.
        player.SetBestTime(40f, 4);
        Assert.Equal(30f, player.GetBestTime(4));
        player.SetBestTime(20f, 4);
        Assert.Equal(20f, player.GetBestTime(4));
        player.SetStars(2, 4);
        player.SetStars(1, 4);
        Assert.Equal(2, player.GetStars(4));
        player.SetStars(3, 4);
        Assert.Equal(3, player.GetStars(4));
        Assert.Equal(0, player.GetStars(5));
    }

    [Fact]
    public void MuteReachesOnlyListedLivingSources()
    {
        Host.Reset();
        SetManager manager = new SetManager();
        GameObject go = new GameObject("sounds");
        AudioSource listed = go.AddComponent<AudioSource>();
        AudioSource gone = go.AddComponent<AudioSource>();
        AudioSource other = go.AddComponent<AudioSource>();
        manager.audioList.Add(listed);
        manager.audioList.Add(gone);
        // The source is destroyed after it is listed, so the mute setter has to skip dead entries
        // rather than touch them. The unlisted source `other` must stay unmuted.
        UnityEngine.Object.Destroy(gone);
        manager.SoundMute = true;
        Assert.True(listed.mute && manager.SoundMute);
        Assert.False(other.mute || gone.mute);
        manager.SoundMute = false;
        Assert.False(listed.mute);
    }

    [Fact]
    public void ClockShowsMinutesAndSecondsAndStopsAtZero()
    {
        Host.Reset();
        GameObject go = new GameObject("clock");
        TimeManager clock = go.AddComponent<TimeManager>();
        GUIManager gui = clock.guiManager = go.AddComponent<GUIManager>();
        clock.gameTime = 605;
        // `Calibrate` formats `gameTime` without counting: 605 seconds is 10 minutes and 5
        // seconds, shown as "10:05".
        clock.Calibrate();
        Assert.Equal("10:05", gui.timeToDisplay);
        clock.gameTime = 75;
        clock.StartCounting();
        Wait(1f);
        // After counting for one second, 75 becomes 74, shown as "01:14".
        Assert.Equal("01:14", gui.timeToDisplay);
        clock.gameTime = 1;
        clock.StartCounting();
        Wait(2f);
        // Starting from 1 and waiting 2 seconds, the display must read "00:00" and must not go
        // negative.
        Assert.Equal("00:00", gui.timeToDisplay);
    }

    [Fact]
    public void LiftMovesAlongItsAxisAndSignThenStopsAtAPointer()
    {
        Host.Reset();
        GameObject lift = new GameObject("Lift", typeof(BoxCollider));
        LiftManager manager = lift.AddComponent<LiftManager>();
        manager.startingAxis = LiftManager.StartAxis.y;
        manager.startingDirection = LiftManager.StartDirection.negative;
        manager.startOnContact = false;
        GameObject pointer = new GameObject("Pointer", typeof(BoxCollider));
        pointer.tag = "Pointer";
        pointer.transform.position = new Vector3(0f, -2f, 0f);
        pointer.GetComponent<BoxCollider>().isTrigger = true;
        LiftPointer stop = pointer.AddComponent<LiftPointer>();
        stop.newAxis = LiftPointer.NewAxisX.z;
        stop.stopAmmount = 1;
        // The lift starts on its own, moving in negative y toward the trigger pointer placed at y
        // = -2. It has no contact start.
        Wait(0.5f);
        Vector3 going = lift.transform.position;
        Assert.True(going.y < -0.3f && going.x == 0f && going.z == 0f, going.ToString());
        Wait(0.8f);
        Vector3 stopped = lift.transform.position;
        Wait(0.3f);
        // Once it reaches the pointer, the lift holds still through this 0.3 second window.
        Assert.Equal(stopped, lift.transform.position);
        Wait(1f);
        Vector3 turned = lift.transform.position;
        // After the pause the lift turns to the pointer's z axis and moves in +z, keeping the y
        // where it stopped.
        Assert.True(turned.z > 0.5f && turned.y == stopped.y && turned.x == 0f, turned.ToString());
    }

    [Fact]
    public void LiftCarriesAPlayerWithoutAParentAtItsSpeedThenLetsItGo()
    {
        Host.Reset();
        GameObject lift = new GameObject("Lift", typeof(BoxCollider));
        LiftManager manager = lift.AddComponent<LiftManager>();
        manager.startingAxis = LiftManager.StartAxis.y;
        GameObject rider = new GameObject("LiftTriggerer", typeof(BoxCollider));
        rider.transform.parent = lift.transform;
        rider.GetComponent<BoxCollider>().isTrigger = true;
        // The trigger child forwards contacts to the lift manager. The player starts at the origin
        // inside that trigger and has no parent.
        rider.AddComponent<LiftTriggerer>().parent = manager;
        GameObject player = new GameObject("Marble", typeof(SphereCollider));
        player.tag = "Player";
        Wait(1.5f);
        Assert.Same(lift.transform, player.transform.parent);
        float y = lift.transform.position.y;
        Wait(1f);
        // While carrying the player, the lift climbs between 1.45 and 1.55 units in one second.
        Assert.InRange(lift.transform.position.y - y, 1.45f, 1.55f);
        player.transform.position = new Vector3(5f, 0f, 0f);
        // Moving the player out of the trigger clears its parent within 0.1 seconds.
        Wait(0.1f);
        Assert.Null(player.transform.parent);
    }

    [Theory]
    [InlineData(0, 40f)]
    [InlineData(2, 40f)]
    [InlineData(3, 0f)]
    public void LevelNumberPicksTheSpawnPointCycling(int level, float x)
    {
        // Levels 0 and 2 spawn the marble at x = 40 and level 3 at x = 0. After spawning, only one
        // spawn point stays set.
        Assert.Equal(new Vector3(x, 0.07f, 0f), Places(Run(Play(0, level), "where Marble"))[0]);
        Assert.Single(GamePlay.Instance.SpawnPoint, t => t != null);
    }

    [Fact]
    public void LevelButtonsAreColouredOnlyOnTheirPage()
    {
        Run(ToMaps, "tap btnNext", (Action)(() =>
        {
            MapView view = MapViewPresenter.Instance.ViewComponent;
            Func<int, Button> button = i => Obj("btnLevel" + i).GetComponent<Button>();
            Color off = button(1).colors.disabledColor;
            // With arguments 5 and 14 on page 0, buttons 4 and 12 turn green and button 5 turns
            // red.
            view.UpdateBtnLevel(5, 14);
            Assert.Equal(new[] { Color.green, Color.red, Color.green }, new[] { button(4).image.color, button(5).image.color, button(12).image.color });
            view.levelPage = 1;
            view.UpdateBtnLevel(5, 14);
            // On page 1 with the same arguments, buttons 1 and 2 are green. Buttons 3 and 5 keep
            // the disabled colour, and button 3 cannot be pressed.
            Assert.Equal(new[] { Color.green, Color.green, off, off }, new[] { 1, 2, 3, 5 }.Select(i => button(i).image.color));
            Assert.False(button(3).interactable);
            view.UpdateBtnLevel(24, 14);
            // With 24 on page 1, button 12 turns red and is the pressable one, while button 11 is
            // not.
            Assert.Equal(Color.red, button(12).image.color);
            Assert.True(button(12).interactable && !button(11).interactable);
        }));
    }

    [Fact]
    public void FreeCoinsInTheGarageAreCreditedOnceWithATip()
    {
        string output = Run((Action)(() =>
        {
            // Both presenters are kept alive across the load of the Garage scene, which is
            // registered as index 6.
            UnityEngine.Object.DontDestroyOnLoad(TipViewPresenter.Instance);
            UnityEngine.Object.DontDestroyOnLoad(UIAnimation.Instance);
            Host.RegisterScene("Garage", 6, () => { });
            Host.LoadScene(6);
            GameMgr.Instance.freeType = Free.FreeCoins;
            GameManager.GetFreeCoint();
        }), "show");
        Assert.Contains("TipView:\n    texts: \"Got 100 Coins.\"", Shown(output, 0));
        // The 100 coin reward is added to the starting 1000, and the tip text appears in the first
        // shown snapshot.
        Assert.Contains("coins 1100", Shown(output, 0));
    }

    [Fact]
    public void SharePanelRejectsOtherEventsWithoutAClick()
    {
        string output = Run((Action)(() =>
            Assert.Throws<ArgumentOutOfRangeException>(() => ShareViewPresenter.Instance.ViewComponent.OnSendMessage(ViewEvent.Back))));
        // `Back` is not handled by the share view, so it throws and nothing is clicked.
        Assert.DoesNotContain("click", output);
    }

    [Fact]
    public void PauseRestartReloadsTheActiveSceneWhateverItsIndex()
    {
        string output = Run(Play(1, 1), "tap btnPause\nwait 0.5\ntap btnRestart\nwait 1.5");
        // After the restart tap the output must show the interstitial ad line and then a reload of
        // Play1, the scene in use. Play0 is never loaded.
        InOrder(output, "> tap btnRestart\n[ads] interstitial|[scene] Play1");
        Assert.DoesNotContain("Play0", output);
        // Restarting from pause must put the time scale back to normal.
        Assert.Equal(1f, Time.timeScale);
    }
}
