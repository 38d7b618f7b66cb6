// Test helpers: each test gets its own data folder; Run plays a session in-process, as a new run of
// the example would, and returns what it printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected readonly string dir = Directory.CreateTempSubdirectory("marble").FullName;

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dir);
    }

    public void Dispose()
    {
        Directory.Delete(dir, true);
    }

    /// <summary>Steps are session lines or actions run between them. The game's plain singletons
    /// and the saved values held in memory start empty, as in a new process.</summary>
    protected string Run(params object[] steps)
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dir + "-none");
        PreviewLabs.PlayerPrefs.GetInt("", 0);
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dir);
        SetManager.Instance = null;
        MapManager.Instance = null;
        GameMgr.Instance = null;
        ResManager.Instance = null;
        PlayerManager.Instance = null;
        StringWriter output = new StringWriter();
        Session.Run(new Steps(steps), output);
        Assert.DoesNotContain("[error]", output.ToString());
        return output.ToString();
    }

    /// <summary>Runs frames for that much game time, outside a session.</summary>
    protected static void Wait(float seconds)
    {
        for (int i = 0; i < seconds * 60; i++)
            Host.Frame();
    }

    /// <summary>Menu to the map screen.</summary>
    protected const string ToMaps = "tap btnPlay\nwait 0.5";

    /// <summary>Menu to a level of a map (0-based), the phone held level, the marble grown.</summary>
    protected static object[] Play(int map, int level)
    {
        return new object[] { ToMaps, "tap Map(Clone) " + (map + 1), (Action)(() => MapManager.Instance.currentMap.CurrentLevel = level), "tap btnNext\ntap btnPlay\ntilt 0 -0.8\nwait 3.5" };
    }

    /// <summary>What the Nth "show" printed (from 0).</summary>
    protected static string Shown(string output, int n)
    {
        string s = output.Split("> show\n")[n + 1];
        return s.Substring(0, (s + "\n> ").IndexOf("\n> "));
    }

    /// <summary>The places that "where" printed.</summary>
    protected static Vector3[] Places(string output)
    {
        Func<Group, float> f = g => float.Parse(g.Value, System.Globalization.CultureInfo.InvariantCulture);
        return Regex.Matches(output, @" at \((\S+), (\S+), (\S+)\)").Select(m => new Vector3(f(m.Groups[1]), f(m.Groups[2]), f(m.Groups[3]))).ToArray();
    }

    /// <summary>Each part (split at '|') comes in the output, in this order.</summary>
    protected static void InOrder(string output, string parts)
    {
        int at = 0;
        foreach (string part in parts.Split('|'))
        {
            at = output.IndexOf(part, at);
            Assert.True(at >= 0, "missing in order: " + part + "\n" + output);
            at += part.Length;
        }
    }

    protected static GameObject Obj(string name)
    {
        return Host.Objects.First(o => o.name == name);
    }

    protected static Vector3 At(string name)
    {
        return Obj(name).transform.position;
    }

    class Steps : TextReader
    {
        readonly Queue<object> steps;

        public Steps(object[] steps)
        {
            this.steps = new Queue<object>(Flat(steps));
        }

        static IEnumerable<object> Flat(object[] steps)
        {
            return steps.SelectMany(s => s is string ? ((string)s).Split('\n') : s is object[] ? Flat((object[])s) : new[] { s });
        }

        public override string ReadLine()
        {
            while (steps.Count > 0)
            {
                object step = steps.Dequeue();
                if (step is string)
                    return (string)step;
                ((Action)step)();
            }
            return null;
        }
    }
}
