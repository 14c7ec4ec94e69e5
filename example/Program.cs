// The example host: loads the app's scene on the engine stand-in and runs it from typed commands,
// one a line, standing in for the AR camera (found, lost) and the user's taps (click).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using neptune.ui.controls.button;
using managers.app;
using managers.digitalContent;

/// <summary>
/// Reads found ID, lost ID, click NAME [N], screen and quit; runs one second of frames after each.
/// </summary>
public static class Host
{
    public const string Usage = "usage: found ID | lost ID | click NAME [N] | screen | quit";

    private static GameObject _scene;

    public static void Main()
    {
        Load();
        Console.WriteLine(Usage);

        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            try
            {
                Execute(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
        }
    }

    public static void Load()
    {
        Engine.Unload();
        _scene = MainScene.Load();
        Run();
    }

    /// <summary>
    /// One second at 30 frames a second, so that tweens finish and destroyed objects go.
    /// </summary>
    public static void Run()
    {
        for (int i = 0; i < 30; i++)
            Engine.Frame(1f / 30f);
    }

    public static void Execute(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int n = 1;

        if (words.Length == 2 && (words[0] == "found" || words[0] == "lost"))
            Track(words[1], words[0] == "found");
        else if (words.Length > 1 && words[0] == "click" && (words.Length == 2 || words.Length == 3 && int.TryParse(words[2], out n)))
            Click(words[1], n);
        else if (words.Length == 1 && words[0] == "screen")
            Screen();
        else
            Console.WriteLine(Usage);

        Run();
    }

    private static void Track(string id, bool found)
    {
        var content = _scene.GetComponentsInChildren<DigitalContent>(true).FirstOrDefault(x => x.DC_ID == id);

        if (content == null)
            Console.WriteLine("no content " + id);
        else if (found)
            content.Tracker.OnTrackingFound();
        else
            content.Tracker.OnTrackingLost();
    }

    /// <summary>
    /// Taps the Nth active button named NAME in hierarchy order; a toggle's name taps its shown button.
    /// </summary>
    private static void Click(string name, int n)
    {
        var button = _scene.GetComponentsInChildren<Button>()
            .Where(x => x.name == name || x.transform.parent.GetComponent<NButtonToggle>()?.name == name)
            .Skip(n - 1).FirstOrDefault();

        if (button == null)
            Console.WriteLine("no active button " + name + (n > 1 ? " " + n : ""));
        else
            button.Click();
    }

    private static void Screen()
    {
        Console.WriteLine("state: " + AppManager.Instance.AppState);
        Print(_scene.transform, 0);
    }

    /// <summary>
    /// The active objects as an indented tree, with what each one shows.
    /// </summary>
    private static void Print(Transform transform, int depth)
    {
        var go = transform.gameObject;
        if (!go.activeSelf)
            return;

        var line = new string(' ', 2 * depth) + go.name;
        if (go.GetComponent<Text>() is Text text)
            line += " \"" + text.text + "\"";
        if (go.GetComponent<Image>() is Image image)
            line += " sprite " + image.sprite?.name;
        if (go.GetComponent<Renderer>() is Renderer renderer)
            line += " material " + renderer.material?.name + (renderer.enabled ? "" : " (disabled)");
        if (go.GetComponent<Canvas>() is Canvas canvas && !canvas.enabled)
            line += " (canvas disabled)";
        if (!transform.localPosition.Equals(Vector3.zero))
            line += " position " + transform.localPosition;
        if (!transform.localEulerAngles.Equals(Vector3.zero))
            line += " rotation " + transform.localEulerAngles;

        Console.WriteLine(line);
        foreach (Transform child in transform)
            Print(child, depth + 1);
    }
}
