// The second part's earlier classes, built on top of the first: their own rules.
extern alias second;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests the earlier lift and clock classes of the second part, reached through the second alias
/// and driven frame by frame.
/// </summary>
public class SecondPartTests : GameTest
{
    [Fact]
    public void EarlierLiftStartsASecondAfterContactAndHaltsForGoodAtAStopPointer()
    {
        Host.Reset();
        GameObject lift = new GameObject("Lift", typeof(BoxCollider));
        second::LiftManager manager = lift.AddComponent<second::LiftManager>();
        manager.startingAxis = second::StartAxis.z;
        GameObject pointer = new GameObject("Pointer", typeof(BoxCollider));
        pointer.tag = "Pointer";
        pointer.transform.position = new Vector3(0f, 0f, 1.5f);
        pointer.GetComponent<BoxCollider>().isTrigger = true;
        pointer.AddComponent<second::LiftPointer>().stopAmmount = 0;
        // Contact starts only after one frame has run. The lift then waits about a second before
        // moving along z at 1.5 units a second (0.15 per 0.1 s). A pointer with stopAmmount 0
        // halts it for good, so a second Contact does nothing and startOnContact ends false.
        Host.Frame();
        manager.StartCoroutine(manager.Contact());
        Wait(0.5f);
        Assert.Equal(Vector3.zero, lift.transform.position);
        Wait(0.7f);
        float z = lift.transform.position.z;
        Assert.True(z > 0.1f && z < 0.6f, z.ToString());
        Wait(0.1f);
        Assert.Equal(z + 0.15f, lift.transform.position.z, 3);
        Wait(1f);
        Vector3 halted = lift.transform.position;
        manager.StartCoroutine(manager.Contact());
        Wait(1.5f);
        Assert.Equal(halted, lift.transform.position);
        Assert.False(manager.startOnContact);
    }

    [Fact]
    public void EarlierClockShowsMinutesAndSecondsDroppingTheFraction()
    {
        Host.Reset();
        GameObject go = new GameObject("clock");
        second::TimeManager clock = go.AddComponent<second::TimeManager>();
        GUIManager gui = clock.guiManager = go.AddComponent<GUIManager>();
        // 125 s shows as 02:05. After 0.4 s it shows 02:04, since 124.6 drops its fraction, and
        // Restart returns to 02:05.
        clock.gameTime = 125;
        clock.Calibrate();
        Assert.Equal("02:05", gui.timeToDisplay);
        clock.StartCounting();
        Wait(0.4f);
        Assert.Equal("02:04", gui.timeToDisplay);
        clock.Restart();
        Assert.Equal("02:05", gui.timeToDisplay);
    }
}
