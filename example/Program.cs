// The host: does Unity's part. It builds the scenes, runs frames and reads typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// One frame lasts a sixtieth of a second, and wait turns seconds into frames with it: "wait
    /// 0.5" runs 30 frames.
    /// </summary>
    public const float Frame = 1f / 60;

    public static void Main(string[] args)
    {
        // The command-line words, joined by spaces, name the first scene; with none given, Menu is
        // used, and Start also falls back to Menu for a name no builder knows.
        Start(args.Length > 0 ? string.Join(" ", args) : "Menu");
        Console.WriteLine(string.Join(Environment.NewLine, Screen()));
        string line;
        // Reading stops when the game asks to quit or when standard input ends.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
            Console.WriteLine(Do(line));
    }

    public static void Start(string scene)
    {
        // Reset comes first because Load builds into whatever the engine still holds from an
        // earlier run.
        Engine.Reset();
        Scenes.Register();
        Engine.Load(Engine.HasScene(scene) ? scene : "Menu");
        // One frame runs at once so each behaviour's Start has run before the first screen is
        // printed.
        Engine.Step(Frame);
    }

    // Carries out one command and tells what changed on screen, or the answer asked for.
    public static string Do(string line)
    {
        // The line splits into at most two parts, the verb and the rest: "click Play Button" gives
        // verb "click" and argument "Play Button".
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string arg = words.Length > 1 ? words[1].Trim() : "";
        List<string> before = Screen();
        string scene = Engine.SceneName;
        // Each guard parses its argument or finds its object; on failure the command falls to
        // default and no frame runs.
        switch (words.FirstOrDefault())
        {
            case "press" when Enum.TryParse(arg, true, out KeyCode key):
                Input.Press(key);
                // down one frame, up the next, and one more: a press kept for the next physics step shows then
                Run(3);
                break;
            case "axis" when Split(arg, out string axis, out float value):
                Input.SetAxis(axis, value);
                Run(1);
                break;
            case "scroll" when float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float delta):
                Input.Scroll(delta);
                Run(1);
                break;
            case "wait" when float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds):
                // "wait 1" gives round(1 / 0.01667) = 60 frames; Math.Max runs at least one frame
                // even for "wait 0".
                Run(Math.Max(1, (int)Math.Round(seconds / Frame)));
                break;
            case "click" when Shown<Button>(arg) is Button button:
                button.onClick.Invoke();
                Run(1);
                break;
            // Split takes the number after the last space, so "slide Volume Slider 0.5" sets the
            // slider named "Volume Slider" to 0.5.
            case "slide" when Split(arg, out string name, out float to) && Shown<Slider>(name) is Slider slider:
                slider.value = to;
                Run(1);
                break;
            // The first Player() call is tested through UnityEngine.Object's bool conversion,
            // which is false when no object has the tag.
            case "goto" when Player() && GameObject.Find(arg) is GameObject place:
                Player().transform.position = place.transform.position;
                Run(1);
                break;
            case "look":
                return string.Join(Environment.NewLine, Screen().Concat(Near()));
            default:
                return "not a command here: " + line.Trim();
        }
        if (Engine.QuitRequested) return "the game has quit";
        // A scene change is answered with the full new screen rather than a diff; one more frame
        // first lets the new scene's behaviours start.
        if (Engine.SceneName != scene)
        {
            Run(1);
            return string.Join(Environment.NewLine, Screen());
        }
        List<string> after = Screen();
        // Additions compare whole lines, so a changed value shows as its new line; removals
        // compare only keys, so "text Score: 1" becoming "text Score: 2" reports just "text Score:
        // 2" and no "gone:" line.
        var changes = after.Except(before).Concat(before.Select(Key).Except(after.Select(Key)).Select(k => "gone: " + k)).ToList();
        return changes.Count > 0 ? string.Join(Environment.NewLine, changes) : "(nothing changed)";
    }

    /// <summary>
    /// The key is the part before the first ": ", so "slider Volume: 0.5/1" gives "slider Volume";
    /// a line without ": " is its own key.
    /// </summary>
    static string Key(string line) => line.Contains(": ") ? line.Substring(0, line.IndexOf(": ")) : line;

    static void Run(int frames)
    {
        // The loop stops early once the game quits, so no frames run after Application.Quit.
        for (int i = 0; i < frames && !Engine.QuitRequested; i++) Engine.Step(Frame);
    }

    static bool Split(string arg, out string name, out float value)
    {
        // With no space, the whole argument is the name and the result is false.
        int cut = arg.LastIndexOf(' ');
        name = cut > 0 ? arg.Substring(0, cut) : arg;
        value = 0;
        return cut > 0 && float.TryParse(arg.Substring(cut + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }

    public static GameObject Player() => GameObject.FindGameObjectWithTag("Player1");

    // Shown: active, enabled, and under no disabled canvas.
    public static bool Shown(Behaviour b) => b.isActiveAndEnabled && Shown(b.transform) && !(b is Graphic g && g.color.a < 0.01f);

    /// <summary>
    /// The walk goes up to the root; any ancestor with a disabled Canvas hides the element, and the
    /// null above the root ends the walk.
    /// </summary>
    static bool Shown(Transform t) =>
        t == null || ((t.GetComponent<Canvas>() == null || t.GetComponent<Canvas>().enabled) && Shown(t.parent));

    /// <summary>
    /// Among objects with the same name, the first one whose T is shown wins, so a hidden copy
    /// doesn't block a shown one.
    /// </summary>
    public static T Shown<T>(string name) where T : Behaviour =>
        Engine.Objects.Where(g => g.name == name).Select(g => g.GetComponent<T>()).FirstOrDefault(b => b != null && Shown(b));

    /// <summary>
    /// The first line always names the scene; each object then adds one line for each UI component
    /// it shows, in object order.
    /// </summary>
    public static List<string> Screen()
    {
        var lines = new List<string> { "scene " + Engine.SceneName };
        foreach (GameObject g in Engine.Objects)
        {
            if (g.GetComponent<Canvas>() is Canvas canvas && Shown(canvas)) lines.Add("canvas " + g.name);
            if (g.GetComponent<Text>() is Text text && Shown(text)) lines.Add("text " + g.name + ": " + text.text);
            if (g.GetComponent<Slider>() is Slider slider && Shown(slider)) lines.Add(FormattableString.Invariant($"slider {g.name}: {slider.value:0.##}/{slider.maxValue:0.##}"));
            if (g.GetComponent<Image>() is Image image && Shown(image))
                lines.Add("image " + g.name + (g.transform.position.y != 0 ? FormattableString.Invariant($": raised {g.transform.position.y:0.#}") : ""));
            if (g.GetComponent<Button>() is Button button && Shown(button)) lines.Add("button " + g.name);
        }
        return lines;
    }

    // The player's place and the named objects within 12 of it.
    static IEnumerable<string> Near()
    {
        GameObject player = Player();
        if (!player) yield break;
        Vector3 p = player.transform.position;
        yield return FormattableString.Invariant($"player at {p} facing {player.transform.eulerAngles.y:0}");
        // Inactive objects, the player's own hierarchy and UI elements (RectTransform) are
        // skipped, so only world objects are measured.
        foreach (GameObject g in Engine.Objects.Where(g => g.activeInHierarchy && g.transform.root != player.transform && !(g.transform is RectTransform)))
        {
            float d = Vector3.Distance(g.transform.position, p);
            if (d <= 12) yield return FormattableString.Invariant($"near {g.name} ({d:0.#})");
        }
    }
}
