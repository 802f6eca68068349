// The example host: it does Unity's part for the scripts in src/. It loads MainMenu, then reads
// commands (load, click, tap, drag, turn, key, wait, show), one a line, and runs frames of the
// stand-in player loop for each. See shared/standin.md.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// The order matters: Engine gets this array as its build list, so index 0, which Run loads
    /// first, is MainMenu. Scenes.VendingMenu turns scene names into numbers with Array.IndexOf
    /// here, giving Chocolate 12, CupCake 13 and Food 14. Load refuses any name that is not in the
    /// array.
    /// </summary>
    public static readonly string[] BuildList =
    {
        "MainMenu", "Selection", "AtmLogin", "AtmOptions", "Withdrawal", "BillsMenu", "FastCash", "MiniStatement",
        "FundsTransfer", "BalanceInquiry", "PinChange", "VendingMenu", "Chocolate", "CupCake", "Food", "Disassembling",
    };

    static TextWriter output;

    public static void Main() => Run(Console.In, Console.Out);

    /// <summary>
    /// Reads until the input ends or Engine.quit is set; quit is checked before each read, so no
    /// line after a quitting command is read.
    /// </summary>
    public static void Run(TextReader input, TextWriter writer)
    {
        // All three must be set before the first LoadScene, which needs the build list and the
        // builder for the scene's objects.
        output = Engine.output = writer;
        Engine.buildList = BuildList;
        Engine.sceneBuilder = Scenes.Build;
        SceneManager.LoadScene(0);
        Engine.Frame();
        string line;
        while (!Engine.quit && (line = input.ReadLine()) != null)
        {
            line = line.Trim();
            // Blank lines and lines starting with # are skipped; empty entries are dropped, so
            // double spaces between words do no harm.
            if (line.Length > 0 && !line.StartsWith("#")) Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
        }
    }

    /// <summary>
    /// Invariant culture, so "0.5" reads the same on any locale; a bad number throws
    /// FormatException, which Command turns into a reply.
    /// </summary>
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    static void Command(string[] words)
    {
        try
        {
            switch (words[0])
            {
                case "load": Load(words[1]); break;
                case "click": Click(words[1]); break;
                case "tap": Press(words[1], center => (center, new Vector3[0])); break;
                // words[2] and words[3] are the world x and y that the drag ends at.
                case "drag": Press(words[1], center => (center, Line(center, new Vector3(Number(words[2]), Number(words[3]))))); break;
                // The press starts one unit right of the center, at angle 0 of the unit circle, so
                // Circle's points carry on from it; words[2] is the turn in degrees.
                case "turn": Press(words[1], center => (center + new Vector3(1, 0), Circle(center, Number(words[2])))); break;
                case "key": Key(words[1]); break;
                // Seconds divided by Engine.FrameLength, rounded, with at least one frame: if
                // FrameLength were 0.02, "wait 1" would run 50 frames and "wait 0" would still run
                // one.
                case "wait": for (int i = (int)Math.Max(1, Math.Round(Number(words[1]) / Engine.FrameLength)); i > 0; i--) Engine.Frame(); break;
                case "show": Show(); break;
                default: output.WriteLine("unknown command: " + words[0]); break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
        {
            // Only a missing word or a bad number is caught; any other exception still leaves Run.
            output.WriteLine("cannot read: " + string.Join(" ", words));
        }
    }

    static void Load(string scene)
    {
        if (!BuildList.Contains(scene)) { output.WriteLine("no scene " + scene); return; }
        Application.LoadLevel(scene);
        Engine.Frame();
    }

    static void Click(string name)
    {
        var buttons = Engine.Objects.Where(o => o.name == name && o.GetComponent<Button>() != null).ToList();
        // Among buttons with the same name, a shown one wins; otherwise a hidden one is kept, so
        // the reply says it is not shown rather than that no button exists.
        var button = buttons.FirstOrDefault(o => o.activeInHierarchy) ?? buttons.FirstOrDefault();
        // Checks in order: missing, hidden, covered by a shown panel from Scenes.panelInFront, not
        // interactable. The first check that fails is reported, and one frame still runs.
        if (button == null) output.WriteLine("no button " + name);
        else if (!button.activeInHierarchy) output.WriteLine(name + " is not shown");
        else if (Scenes.panelInFront.TryGetValue(button, out var panel) && panel.activeInHierarchy) output.WriteLine(name + " is covered by " + panel.name);
        else if (!button.GetComponent<Button>().interactable) output.WriteLine(name + " is not interactable");
        else { Engine.Frame(() => button.GetComponent<Button>().onClick()); return; }
        Engine.Frame();
    }

    static void Key(string key)
    {
        // Enum.TryParse is case-sensitive, so "Escape" matches but "escape" is reported.
        if (Enum.TryParse(key, out KeyCode code)) Engine.keyUp = code;
        else output.WriteLine("no key " + key);
        Engine.Frame();
    }

    /// <summary>Presses on the object, moves the pointer through the points a frame each, then releases.</summary>
    static void Press(string name, Func<Vector3, (Vector3 start, Vector3[] points)> path)
    {
        var target = GameObject.Find(name);
        if (target == null) { output.WriteLine("no object " + name + " is shown"); Engine.Frame(); return; }
        // The enabled collider must be on the object itself; a collider on a child does not count.
        if (!Pressable(target))
        {
            output.WriteLine(name + " has no collider on");
            Engine.Frame();
            return;
        }
        var (start, points) = path(target.transform.position);
        // The press, each point and the release take one frame each, so a drag of n points runs n
        // + 2 frames.
        Engine.Frame(() => { Engine.pointer = start; target.SendMessage("OnMouseDown"); });
        // Moves and the release go through Mouse, so once a script turns the collider off, the
        // remaining messages are dropped.
        foreach (var point in points) Engine.Frame(() => { Engine.pointer = point; Mouse(target, "OnMouseDrag"); });
        Engine.Frame(() => Mouse(target, "OnMouseUp"));
    }

    static bool Pressable(GameObject target) => target.GetComponent<Collider>() is { enabled: true } || target.GetComponent<Collider2D>() is { enabled: true };

    /// <summary>Mouse messages reach the object only while it has a collider on.</summary>
    static void Mouse(GameObject target, string message)
    {
        if (Pressable(target)) target.SendMessage(message);
    }

    /// <summary>Steps of at most 0.1 from one point to the other.</summary>
    static Vector3[] Line(Vector3 from, Vector3 to)
    {
        float dx = to.x - from.x, dy = to.y - from.y;
        // ceil(length / 0.1), at least 1: a drag 0.25 long takes 3 steps of about 0.083, and one
        // of zero length gives a single point at the end.
        int steps = Math.Max(1, (int)Math.Ceiling(Math.Sqrt(dx * dx + dy * dy) / 0.1));
        return Enumerable.Range(1, steps).Select(i => new Vector3(from.x + dx * i / steps, from.y + dy * i / steps)).ToArray();
    }

    /// <summary>Points on the unit circle round the center, 3 degrees apart, counter-clockwise for positive degrees.</summary>
    static Vector3[] Circle(Vector3 center, float degrees)
    {
        // One step for each started 3 degrees: 90 gives 30 points, 10 gives 4 points 2.5 degrees
        // apart, and 0 gives one point at angle 0.
        int steps = Math.Max(1, (int)Math.Ceiling(Math.Abs(degrees) / 3));
        return Enumerable.Range(1, steps).Select(i => Math.PI / 180 * degrees * i / steps)
            .Select(a => new Vector3(center.x + (float)Math.Cos(a), center.y + (float)Math.Sin(a))).ToArray();
    }

    /// <summary>
    /// At most two decimals, trailing zeros dropped: 2 prints as 2 and 0.4893466 as 0.49.
    /// </summary>
    static string Format(float value) => value.ToString("0.##", CultureInfo.InvariantCulture);

    /// <summary>The scene, each active object with its position, text and what is off, then PlayerPrefs.</summary>
    static void Show()
    {
        output.WriteLine("scene " + Application.loadedLevelName);
        foreach (var o in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            var p = o.transform.position;
            string line = $"  {o.name} ({Format(p.x)}, {Format(p.y)})";
            if (o.GetComponent<Text>() is Text text) line += $" \"{text.text}\"";
            if (o.GetComponent<Button>() is { interactable: false }) line += " not interactable";
            if (o.GetComponent<Collider>() is { enabled: false } || o.GetComponent<Collider2D>() is { enabled: false }) line += " collider off";
            output.WriteLine(line);
        }
        output.WriteLine("prefs: " + string.Join(", ", PlayerPrefs.All.Select(e => e.Key + "=" + e.Value)));
    }
}
