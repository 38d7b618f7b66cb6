// One short test per feature of the game, played through the example's scenes and session driver.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test runs a scripted session and checks the text Run returns or the game state afterwards;
/// the lists and set below hold the samples the Roll helper takes.
/// </summary>
public class FeatureTests : GameTest
{
    [Fact]
    public void StartOpensTheMenuWithItsMusic()
    {
        string output = Run("show");
        // The bar separates entries that must appear in this order, so the menu music comes after
        // the Menu scene loads and before GameStart.
        InOrder(output, "[scene] Menu|[plugin] SetPackage com.balance.doing|[music] BGM0|[plugin] GameStart");
        Assert.Contains("MenuView:\n    texts:\n    buttons: btnPlay btnSet btnMore btnRate btnShare btnExit", Shown(output, 0));
    }

    [Fact]
    public void PlayOpensTheMapScreen()
    {
        string output = Run(ToMaps, "show");
        // The click sound is logged only after the half-second wait, not at the tap itself.
        Assert.Contains("> wait 0.5\n[sound] click", output);
        Assert.DoesNotContain("MenuView", Shown(output, 0));
        Assert.Contains("MapView:\n    texts: \"Jump upwards\" \"Open the door\" \"Stairs\" \"Rotating ramp\" \"Note trap\"", Shown(output, 0));
    }

    [Fact]
    public void ChoosingAMapThenBackTwiceReachesTheMenu()
    {
        string output = Run(ToMaps, "tap Map(Clone) 3", (Action)(() =>
        {
            // Tapping the third map clone selects the map with Id 2 and moves the map background
            // onto that clone.
            Assert.Equal(2, MapManager.Instance.currentMap.Id);
            Assert.Equal(Host.Objects.Where(o => o.name == "Map(Clone)").ElementAt(2).transform.position, At("imgMapbg"));
        }), "tap btnNext\nshow", (Action)(() => Assert.Equal("map2", Obj("imgCurrentMap").GetComponent<Image>().sprite.name)),
            "tap btnBack\nshow\ntap btnBack\nshow");
        // After btnNext the screen lists level buttons and no map clones; one back returns to the
        // maps and a second back returns to the menu.
        Assert.Contains("btnLevel1", Shown(output, 0));
        Assert.DoesNotContain("Map(Clone)", Shown(output, 0));
        Assert.Contains("Map(Clone)", Shown(output, 1));
        Assert.DoesNotContain("btnLevel1", Shown(output, 1));
        Assert.Contains("MenuView", Shown(output, 2));
        Assert.DoesNotContain("MapView", Shown(output, 2));
    }

    [Fact]
    public void LevelGridOpensOnTheHighestPageAndChoosesALevel()
    {
        string output = Run((Action)(() => MapManager.Instance.currentMap.CurrentLevel = 14), ToMaps,
            "tap btnNext\nshow\ntap btnPreLevel\ntap btnPreLevel\nshow\ntap btnLevel5\ntap btnNextLevel\nshow");
        // With CurrentLevel at 14, the grid opens on the page labelled 13 to 15, where the third
        // button, level 15, is off.
        Assert.Contains("\"13\" \"14\" \"15\"", Shown(output, 0));
        Assert.Contains("btnLevel1 btnLevel2 btnLevel3(off)", Shown(output, 0));
        Assert.Contains("\"1\" \"2\" \"3\"", Shown(output, 1));
        Assert.Contains("btnLevel11 btnLevel12 btnPreLevel", Shown(output, 1));
        Assert.Contains("btnLevel2 btnLevel3(off)", Shown(output, 2));
        // Choosing level 5 leaves MaxLevel at 14, so picking a lower level does not lower the
        // highest level reached.
        Assert.Equal(5, MapManager.Instance.currentMap.CurrentLevel);
        Assert.Equal(14, MapManager.Instance.currentMap.MaxLevel);
    }

    [Fact]
    public void UnlockingAMapNeedsItsPriceInCoins()
    {
        // The first unlock tap fails on the starting balance, and the same tap succeeds after the
        // player is given 6000 coins.
        string output = Run(ToMaps, "tap btnLocked1\nshow", (Action)(() => PlayerManager.Instance.player.Coins = 6000), "tap btnLocked1\nshow");
        Assert.Contains("TipView:\n    texts: \"NOT Enough Coins\"", Shown(output, 0));
        Assert.Contains("btnLocked1", Shown(output, 0));
        Assert.Contains("coins 1000", Shown(output, 0));
        Assert.DoesNotContain("btnLocked1", Shown(output, 1));
        // Paying from 6000 leaves 1000, so unlocking this map costs 5000.
        Assert.Contains("coins 1000", Shown(output, 1));
        Assert.Equal(1, MapManager.Instance.currentMap.Id);
    }

    [Fact]
    public void FreeCoinsPayTheRewardWhenPausedAndOnTheMapScreen()
    {
        string output = Run(Play(0, 1), "tap btnPause\nwait 0.5\ntap btnGetFreeCoins\nshow\ntap btnMenu\nwait 0.1", ToMaps, "tap btnGetFreeCoins\nshow");
        // The balance reads 1100 after the pause-panel tap and 1200 after the map-screen tap, 100
        // for each tap.
        Assert.Contains("coins 1100", Shown(output, 0));
        Assert.Contains("coins 1200", Shown(output, 1));
    }

    [Fact]
    public void PlayStartsLevelOneWithTheMarbleAndItsCamera()
    {
        string output = Run(Play(0, 1), "where Marble\nwhere Camera\ndrag 200 0\nwhere Camera");
        InOrder(output, "[plugin] LoadGame|[scene] Play0|[music] BGMGame");
        Vector3[] at = Places(output);
        // The marble starts at the level origin, 0.07 up, the same height every tilt sample keeps.
        Assert.Equal(new Vector3(0f, 0.07f, 0f), at[0]);
        // CameraManager turns the orbit by turnSpeed degrees per pixel of drag, so a 200-pixel
        // drag must move the camera more than half a unit.
        Assert.True(Vector3.Distance(at[1], at[2]) > 0.5f);
        Assert.DoesNotContain(Host.Objects, o => o.name == "Level2");
        Assert.Equal(0.14f, Obj("Marble").transform.localScale.x, 3);
        Assert.Same(Obj("CamPos").transform, Obj("Camera").GetComponent<CameraManager>().finishPos);
    }

    [Fact]
    public void TiltRollsTheMarbleForwardThenRight()
    {
        string output = Run(Play(0, 1), "where Marble\ntilt 0 -0.3\nwait 1\nwhere Marble\ntilt 0.4 -0.8\nwait 0.5\nwhere Marble\ntilt 0.4 -0.3\nwait 0.1\nshow");
        Vector3[] at = Places(output);
        // Forward tilt alone must carry the marble over a unit in z with no sideways drift, and
        // adding 0.4 sideways then moves it over 0.2 in x.
        Assert.True(at[1].z - at[0].z > 1f && at[1].x == 0f, at[1].ToString());
        Assert.True(at[2].x > 0.2f, at[2].ToString());
        Assert.All(at, p => Assert.Equal(0.07f, p.y));
        Assert.Matches("GameInfoView:\n    texts:.* \"0\\.4\" \"-0\\.3\" \"-0\\.6\"\n", Shown(output, 0));
    }

    [Fact]
    public void JumpLiftsTheMarbleOnlyFromTheGround()
    {
        string output = Run(Play(0, 1), "tap btnJump\nwait 0.2\nwhere Marble\ntap btnJump\nwait 1.5\nwhere Marble\nhold Jump\nwait 0.2\nwhere Marble");
        Vector3[] at = Places(output);
        // The first tap lifts the marble, a tap in the air does nothing, and holding Jump after
        // landing lifts it again, so exactly two jumps are logged.
        Assert.True(at[0].y > 0.3f && at[1].y < 0.1f && at[2].y > 0.3f, string.Join(" ", at));
        Assert.Equal(2, Regex.Matches(output, "Marble Jump").Count);
    }

    /// <summary>
    /// Marble and camera positions for each sample and every GUI label seen, all filled by Roll's
    /// step action.
    /// </summary>
    readonly List<Vector3> at = new List<Vector3>(), cam = new List<Vector3>();

    readonly HashSet<string> labels = new HashSet<string>();

    // Rolls forward for 4 s on a level, noting the marble, the camera and the labels every 0.1 s;
    // then checks the lines printed, in order, and each effect named.
    void Roll(int map, int level, string kind, string lines, string effects)
    {
        // One step waits 0.1 s and then samples, so 40 repeats cover 4 s of rolling.
        object[] step = { "wait 0.1", (Action)(() =>
        {
            at.Add(At("Marble"));
            cam.Add(At("Camera"));
            labels.UnionWith(Host.GuiLabels);
        }) };
        InOrder(Run(Play(map, level), "tilt 0 -0.3", Enumerable.Repeat(step, 40).ToArray(), "show"), lines);
        // Change in z between consecutive samples; a negative entry means the marble was pushed
        // back.
        float[] dz = at.Skip(1).Select((p, i) => p.z - at[i].z).ToArray();
        GameObject marble = Obj("Marble");
        foreach (string effect in effects.Split(' '))
        {
            // back means pushed toward -z, fast means a gain over 0.5 in one step, up means a
            // height above 1, stop means no motion at the end with the marble shrunk from 0.14,
            // high means the Checkpoint! label that GUIManager draws plus a camera over 0.6 above
            // the marble, and any other word such as gone means no active object named kind
            // remains.
            Assert.True(effect switch
            {
                "back" => dz.Min() < -0.05f,
                "fast" => dz.Max() > 0.5f,
                "up" => at.Max(p => p.y) > 1f,
                "stop" => dz.Last() == 0f && marble.transform.localScale.x < 0.02f,
                "calm" => marble.GetComponent<Collider>().material.bounciness == 0f,
                "slide" => marble.GetComponent<Rigidbody>().drag == 0.01f,
                "high" => labels.Contains("Checkpoint!") && cam.Last().y - at.Last().y > 0.6f,
                _ => !Host.Objects.Any(o => o.name == kind && o.activeInHierarchy),
            }, effect + ": " + string.Join(" ", at));
        }
    }

    /// <summary>
    /// Each row gives a map and level holding the obstacle, the log lines it must produce in order,
    /// and the effects Roll checks.
    /// </summary>
    [Theory]
    [InlineData(1, 2, "Mine", "[sound] Mine Explosion", "gone back")]
    [InlineData(0, 2, "LaserBeam", "[sound] Laser Explosion|\"fail\"", "stop")]
    [InlineData(2, 1, "FanForce", "[anim] doorLeftOpen|[anim] doorRightOpen|[sound] Door|[sound] Fan", "fast")]
    [InlineData(2, 2, "Rammer", "[sound] Bump", "up")]
    [InlineData(3, 1, "Lift", "", "up")]
    public void EachObstacleActsOnTheMarble(int map, int level, string kind, string lines, string effects)
    {
        Roll(map, level, kind, lines, effects);
    }

    /// <summary>
    /// The TimeModifier row checks only its sound and that it is gone, and the Checkpoint row
    /// checks the label and camera height.
    /// </summary>
    [Theory]
    [InlineData(4, 1, "Coin", "[sound] Coin", "gone")]
    [InlineData(1, 1, "ExtraJump", "[sound] PowerUp|[sound] PowerUpActivated", "gone up")]
    [InlineData(3, 2, "ExtraSpeed", "[sound] PowerUp|[sound] PowerUpActivated", "gone fast")]
    [InlineData(0, 1, "AntiRecoil", "[sound] PowerUp|[sound] PowerUpActivated", "gone calm")]
    [InlineData(3, 2, "Bouncer", "[sound] PowerUp|[sound] PowerUpActivated", "gone slide")]
    [InlineData(2, 2, "TimeModifier", "[sound] PowerUp", "gone")]
    [InlineData(0, 1, "Checkpoint", "", "high")]
    public void EachPickUpAndCheckpointActs(int map, int level, string kind, string lines, string effects)
    {
        Roll(map, level, kind, lines, effects);
    }

    [Fact]
    public void WinningShowsVictoryAndNextPlaysTheNextLevel()
    {
        // After victory the camera sits exactly on CamPos, and btnNext reloads Play0 with the
        // marble at x 40, the next level's start.
        string output = Run(Play(0, 1), "tilt 0 -0.3\nwait 4.5\ntilt 0 -0.8\nwait 1\nshow\nwhere Camera\nwhere CamPos\ntap btnNext\nwait 3.5\nwhere Marble");
        InOrder(output, "[plugin] GameOver|\"victory\"|btnNext btnRestart|[scene] Play0|Marble at (40.00, 0.07, 0.00)");
        Assert.DoesNotContain("GameView", Shown(output, 0));
        Vector3[] at = Places(output);
        // CameraManager pins the camera to finishPos on every late update once finished, so the
        // two positions match exactly.
        Assert.Equal(at[1], at[0]);
        Assert.Equal(2, MapManager.Instance.currentMap.MaxLevel);
    }

    [Fact]
    public void FallingShowsFailAndRestartPlaysTheLevelAgain()
    {
        string output = Run(Play(4, 1), "tilt 0 -0.3\nwait 5.5\nshow\nwhere Camera\nwhere Marble\ntap btnRestart\ntilt 0 -0.8\nwait 3.5\nwhere Marble");
        InOrder(output, "[sound] Marble Falling|[plugin] GameOver|\"fail\"\n    buttons: btnRestart btnMenu|[scene] Play4|Marble at (0.00, 0.07, 0.00)");
        Assert.DoesNotContain("GameView", Shown(output, 0));
        Vector3[] at = Places(output);
        // The camera must stay above -1 while the marble falls below -10, so the camera no longer
        // follows it down.
        Assert.True(at[0].y > -1f && at[1].y < -10f, at[0] + " " + at[1]);
        // Restarting keeps CurrentLevel at 1 and puts the marble back at the origin.
        Assert.Equal(1, MapManager.Instance.currentMap.CurrentLevel);
    }

    [Fact]
    public void PauseFreezesTheGameUntilResumeAndLeadsToTheMenu()
    {
        string output = Run(Play(0, 1), "tilt 0 -0.3\ntap btnPause\nwait 0.5\nshow\nwhere Marble\nwait 1\nwhere Marble\ntap btnSound\ntap btnSound\n" +
            "tap btnResume\nwait 0.5\nshow\nwhere Marble\ntap btnPause\nwait 0.5\ntap btnMenu\nshow");
        Vector3[] at = Places(output);
        // While paused the marble stays still for a full second, and half a second after resuming
        // it is over half a unit further on in z.
        Assert.Equal(at[0], at[1]);
        Assert.True(at[2].z > at[1].z + 0.5f);
        Assert.Contains("> tap btnPause\n[plugin] GamePause", output);
        Assert.Contains("PauseView", Shown(output, 0));
        Assert.DoesNotContain("GameView", Shown(output, 0));
        // The first btnSound tap mutes, so its click is silent; only the tap that unmutes logs a
        // click.
        Assert.Contains("> tap btnSound\n> tap btnSound\n[sound] click\n", output);
        Assert.Contains("GameView", Shown(output, 1));
        Assert.DoesNotContain("PauseView", Shown(output, 1));
        InOrder(output, "[plugin] ExitMenu|[scene] Menu|MenuView");
    }

    [Fact]
    public void OverPanelLinksReachThePlugIn()
    {
        // Each over-panel button must reach its plug-in call in order, with the map and level
        // numbers passed to the leaderboard and achievements.
        InOrder(Run(Play(0, 2), "tilt 0 -0.3\nwait 3\ntap btnRank\ntap btnLevel\ntap btnTG\ntap btnRate\ntap btnShare\ntap btnMenu"),
            "[plugin] GameOver|ShowLeaderboards map 0 level 2|ShowAchievements map 0|OpenDownload com.counter.terror.sniper.shoot.ctss|RateGame|ShareOther|[scene] Menu");
    }

    [Fact]
    public void SettingsToggleSoundAndKeepTheMusicVolume()
    {
        string output = Run("tap btnSet\nwait 0.5\nshow\ntap btnSound\nshow\ntap btnRate\ntap btnSound\nslide musicSlider 0.3\ntap btnAccept\nwait 0.5\nshow");
        // The label reads on and then off, and turning sound back on logs the music BGM0 right
        // after the tap.
        Assert.Contains("SetView:\n    texts: \"on\"", Shown(output, 0));
        Assert.Contains("SetView:\n    texts: \"off\"", Shown(output, 1));
        Assert.Contains("> tap btnRate\n[plugin] RateGame\n> tap btnSound\n[music] BGM0\n", output);
        Assert.DoesNotContain("SetView", Shown(output, 2));
        Assert.Equal(0.3f, SetManager.Instance.BGMVolume);
        // The slider value reaches both SetManager.BGMVolume and the music source that
        // SoundManager set up from it.
        Assert.Equal(0.3f, SoundManager.Instance.musicAudioSource.volume);
    }

    [Fact]
    public void MoreGamesPanelOpensTwoStorePages()
    {
        string output = Run("tap btnMore\nshow\ntap btnLeft\ntap btnRight\ntap btnClose\nshow");
        // The more-games panel offers two store pages, one for each side button, and close removes
        // the panel.
        Assert.Contains("ShareView:\n    texts: \"MORE\"\n    buttons: btnLeft btnRight btnClose\n", Shown(output, 0));
        InOrder(output, "OpenDownload com.counter.terror.sniper.shoot.ctss\n[sound] click|OpenDownload com.counter.terrorists.swat.attack\n[sound] click");
        Assert.DoesNotContain("ShareView", Shown(output, 1));
    }

    [Fact]
    public void ExitAsksFirstAndYesQuits()
    {
        string output = Run("tap btnMore\ntap btnClose\ntap btnExit\nwait 0.3\nshow\ntap btnNo\nshow\ntap btnExit\nwait 0.3\ntap btnYes\nshow");
        Assert.Contains("> tap btnExit\n[plugin] ExitGame", output);
        // Exit reuses the same panel titled QUIT with yes and no buttons; No closes it, and Yes
        // ends the app as the last log line.
        Assert.Contains("ShareView:\n    texts: \"QUIT\"\n    buttons: btnLeft btnRight btnClose btnYes btnNo", Shown(output, 0));
        Assert.DoesNotContain("ShareView", Shown(output, 1));
        Assert.EndsWith("> tap btnYes\n[app] quit\n", output);
    }

    [Fact]
    public void RateAndShareReachThePlugIn()
    {
        // Share works from both the menu and the map screen, and btnGame1 opens the same store
        // page as the over panel's btnTG.
        InOrder(Run("tap btnRate\ntap btnShare\ntap btnGame1", ToMaps, "tap btnShare"),
            "> tap btnRate\n[plugin] RateGame\n[sound] click|> tap btnShare\n[plugin] ShareOther\n[sound] click|" +
            "> tap btnGame1\n[plugin] OpenDownload com.counter.terror.sniper.shoot.ctss\n[sound] click|> tap btnShare\n[plugin] ShareOther");
    }

    [Fact]
    public void BonusWheelSpinsThenPaysOneAward()
    {
        string output = Run("tap btnBonus\ntap btnBonusStart\nshow\ntap btnBonusBack\nwait 14\nshow\ntap btnBonusBack\nshow");
        // While the wheel spins both bonus buttons are off and a back tap is rejected; after 14 s
        // they are on again and the balance no longer reads 1000 coins with 10 tickets.
        Assert.Contains("buttons: btnBonusBack(off) btnBonusStart(off)", Shown(output, 0));
        Assert.Contains("> tap btnBonusBack\nno active button btnBonusBack", output);
        Assert.Contains("buttons: btnBonusBack btnBonusStart\n", Shown(output, 1));
        Assert.DoesNotContain("coins 1000 tickets 10", Shown(output, 1));
        Assert.DoesNotContain("Bonus:", Shown(output, 2));
    }

    [Fact]
    public void ProgressIsKeptForTheNextRun()
    {
        // The first run mutes sound, sets the music to 0.3, wins level 1 and takes free coins, and
        // the second run must see all of it.
        Run("tap btnSet\nwait 0.5\ntap btnSound\nslide musicSlider 0.3\ntap btnAccept\nwait 0.5", Play(0, 1),
            "tilt 0 -0.3\nwait 4.5\ntilt 0 -0.8\nwait 1\ntap btnNext\nwait 3.5\ntap btnPause\nwait 0.5\ntap btnGetFreeCoins");
        string output = Run(ToMaps, "tap btnNext\nshow\ntap btnBack\ntap btnBack\ntap btnSet\nwait 0.5\nshow");
        // Sound was muted in the first run, so no sound or music lines are logged in the second.
        Assert.DoesNotMatch(@"\[(sound|music)\]", output);
        Assert.Contains("btnLevel1 btnLevel2 btnLevel3(off)", Shown(output, 0));
        Assert.Contains("coins 1100", Shown(output, 0));
        Assert.Contains("SetView:\n    texts: \"off\"", Shown(output, 1));
        Assert.Equal(0.3f, Obj("musicSlider").GetComponent<Slider>().value);
        Assert.Equal(2, MapManager.Instance.currentMap.CurrentLevel);
    }

    [Fact]
    public void TipViewShowsAMessageForAWhile()
    {
        // Map 3 is locked by hand; tapping its clone shows the UnLocked tip, which is gone 2 s
        // later, and the current map stays at Id 0.
        string output = Run((Action)(() => MapManager.Instance.mapList[3].Locked = true), ToMaps, "tap Map(Clone) 4\nshow\nwait 2\nshow");
        Assert.Contains("TipView:\n    texts: \"UnLocked\"", Shown(output, 0));
        Assert.DoesNotContain("TipView", Shown(output, 1));
        Assert.Equal(0, MapManager.Instance.currentMap.Id);
    }

    [Fact]
    public void FloorTilesAreCombinedIntoOneMesh()
    {
        // The tiles on map 0 level 2 are merged into one Floor mesh: every tile renderer is off,
        // there are 8 vertices per tile, and the mesh spans x -1 to 1, y -0.5 to 0 and z -1 to
        // 9.5.
        Run(Play(0, 2));
        GameObject floor = Obj("Floor");
        Vector3[] v = floor.GetComponent<MeshFilter>().mesh.vertices;
        Assert.True(floor.GetComponent<Renderer>().enabled);
        Assert.All(Host.Objects.Where(o => o.name == "Tile"), o => Assert.False(o.GetComponent<Renderer>().enabled));
        Assert.Equal(8 * Host.Objects.Count(o => o.name == "Tile"), v.Length);
        Assert.Equal(new[] { -1f, 1f, -0.5f, 0f, -1f, 9.5f }, new[] { v.Min(p => p.x), v.Max(p => p.x), v.Min(p => p.y), v.Max(p => p.y), v.Min(p => p.z), v.Max(p => p.z) });
    }
}
