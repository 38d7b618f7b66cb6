// The session driver: the stand-in's device. Reads commands (tap, tilt, hold, release, drag, slide,
// wait, show, where) one a line, echoes each and runs it against the game; see the README's
// session table.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Session
{
    /// <summary>
    /// Set by Run, then written to by every command helper.
    /// </summary>
    static TextWriter output;

    public static void Run(TextReader input, TextWriter output)
    {
        Session.output = output;
        Host.Out = output;
        // Register must follow Reset. One Frame after loading scene 0 lets the menu's objects
        // start before the first command.
        Host.Reset();
        Scenes.Register();
        Host.LoadScene(0);
        Host.Frame();
        string line;
        // Ends at the end of the input or as soon as the game asks to quit, so any later commands
        // are never read.
        while (!Host.QuitRequested && (line = input.ReadLine()) != null)
        {
            // Text after '#' is a comment. For example, "tap btnPlay # go" runs as "tap btnPlay",
            // and lines that are blank after trimming are skipped.
            int hash = line.IndexOf('#');
            string command = (hash >= 0 ? line.Substring(0, hash) : line).Trim();
            if (command.Length == 0)
                continue;
            // The log left by earlier frames is flushed before the echo, so it prints above the
            // next "> command" line.
            Host.FlushLog();
            output.WriteLine("> " + command);
            // A null separator splits on any whitespace, and RemoveEmptyEntries drops runs of
            // spaces.
            Execute(command.Split((char[])null, StringSplitOptions.RemoveEmptyEntries));
        }
        Host.FlushLog();
        output.Flush();
    }

    static float F(string s)
    {
        // Invariant culture makes "0.5" parse the same whatever the machine's locale.
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    static void Execute(string[] a)
    {
        // The switch key is the word plus the word count. "tap btnRestart 2" gives "tap/3", and a
        // wrong count falls to the unknown-command line.
        switch (a[0] + "/" + a.Length)
        {
            case "tap/2":
            case "tap/3":
                Tap(a[1], a.Length > 2 ? int.Parse(a[2]) : 1);
                break;
            case "tilt/3":
                // Only x and y come from the command; z is kept at -0.6.
                Input.acceleration = new Vector3(F(a[1]), F(a[2]), -0.6f);
                Host.Frame();
                break;
            case "hold/2":
            case "release/2":
                Input.SetButton(a[1], a[0] == "hold");
                Host.Frame();
                break;
            case "drag/3":
                Drag(F(a[1]), F(a[2]));
                break;
            case "slide/3":
                Slider slider = Find<Slider>(a[1]);
                if (slider == null)
                {
                    output.WriteLine("no active slider " + a[1]);
                    break;
                }
                slider.value = F(a[2]);
                Host.Frame();
                break;
            case "wait/2":
                // Seconds become 60 frames each, so "wait 1.5" runs 90 frames. It stops early if a
                // frame requests quit.
                int frames = (int)Math.Round(F(a[1]) * 60);
                for (int i = 0; i < frames && !Host.QuitRequested; i++)
                    Host.Frame();
                break;
            case "show/1":
                Show();
                break;
            case "where/2":
                Transform t = Find<Transform>(a[1]);
                output.WriteLine(t == null ? "no active object " + a[1] : a[1] + " at " + V(t.position));
                break;
            default:
                output.WriteLine("unknown command: " + string.Join(" ", a));
                break;
        }
    }

    // The first active object named NAME that has a T.
    static T Find<T>(string name) where T : Component
    {
        // Returns the first match in Host.Objects order.
        foreach (GameObject go in Host.Objects)
        {
            if (go.name == name && go.activeInHierarchy && go.GetComponent<T>() != null)
                return go.GetComponent<T>();
        }
        return null;
    }

    static void Tap(string name, int n)
    {
        foreach (GameObject go in Host.Objects)
        {
            Button b = go.GetComponent<Button>();
            // n counts down only on matching, active, interactable buttons, so "tap btnRestart 2"
            // clicks the second one. An n of 0 or less never reaches zero and ends in "no active
            // button".
            if (go.name == name && go.activeInHierarchy && b != null && b.interactable && --n == 0)
            {
                b.onClick.Invoke();
                Host.Frame();
                return;
            }
        }
        output.WriteLine("no active button " + name);
    }

    static void Drag(float dx, float dy)
    {
        IDragHandler handler = null;
        foreach (GameObject go in Host.Objects)
        {
            IDragHandler h = go.GetComponent<IDragHandler>();
            // Only the first enabled, active handler is kept; later ones are ignored.
            if (handler == null && h != null && go.activeInHierarchy && ((Behaviour)h).enabled)
                handler = h;
        }
        if (handler == null)
        {
            output.WriteLine("no active drag handler");
            return;
        }
        PointerEventData e = new PointerEventData();
        e.position = new Vector2(Screen.width / 2, Screen.height / 2);
        if (handler is IPointerDownHandler)
            ((IPointerDownHandler)handler).OnPointerDown(e);
        // Ten equal steps with a frame after each. "drag 100 0" moves 10 pixels a step and ends
        // 100 to the right of the screen centre.
        for (int i = 0; i < 10; i++)
        {
            e.position += new Vector2(dx / 10, dy / 10);
            handler.OnDrag(e);
            Host.Frame();
        }
        // Down and up events are sent only if the handler also implements those interfaces.
        if (handler is IPointerUpHandler)
            ((IPointerUpHandler)handler).OnPointerUp(e);
        Host.Frame();
    }

    static string V(Vector3 v)
    {
        return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", v.x, v.y, v.z);
    }

    static readonly FieldInfo viewObject = typeof(ViewMono).GetField("ViewObject", BindingFlags.NonPublic | BindingFlags.Instance);

    // One panel: its texts, buttons and sliders that are active; "(off)" marks a button that is not
    // interactable.
    static void ShowPanel(string title, GameObject panel)
    {
        StringBuilder texts = new StringBuilder(), buttons = new StringBuilder();
        // The search includes inactive children, then keeps only active ones. Sliders come first
        // in the buttons line, as name=value.
        foreach (Slider s in panel.GetComponentsInChildren<Slider>(true))
        {
            if (s.gameObject.activeInHierarchy)
                buttons.Append(" " + s.name + "=" + s.value.ToString("0.00", CultureInfo.InvariantCulture));
        }
        foreach (Text t in panel.GetComponentsInChildren<Text>(true))
        {
            if (t.gameObject.activeInHierarchy)
                texts.Append(" \"" + t.text + "\"");
        }
        foreach (Button b in panel.GetComponentsInChildren<Button>(true))
        {
            if (b.gameObject.activeInHierarchy)
                buttons.Append(" " + b.name + (b.interactable ? "" : "(off)"));
        }
        output.WriteLine("  " + title + ":");
        output.WriteLine("    texts:" + texts);
        output.WriteLine("    buttons:" + buttons);
    }

    static void Show()
    {
        output.WriteLine("scene " + SceneManager.GetActiveScene().name);
        // A view is listed when its private ViewObject panel is active, and a Bonus when its own
        // object is active.
        foreach (GameObject go in Host.Objects)
        {
            ViewMono view = go.GetComponent<ViewMono>();
            Bonus bonus = go.GetComponent<Bonus>();
            if (view != null && ((GameObject)viewObject.GetValue(view)).activeInHierarchy)
                ShowPanel(view.GetType().Name, (GameObject)viewObject.GetValue(view));
            if (bonus != null && go.activeInHierarchy)
                ShowPanel("Bonus", go);
        }
        List<string> labels = new List<string>();
        foreach (string s in Host.GuiLabels)
            labels.Add("\"" + s + "\"");
        output.WriteLine("  labels: " + string.Join(" ", labels));
        Player p = PlayerManager.Instance.player;
        // Coins and tickets are always printed, from PlayerManager's current player.
        output.WriteLine("  coins " + p.Coins + " tickets " + p.Tickets);
    }
}
