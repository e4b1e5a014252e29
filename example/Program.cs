// The example: does Unity's part for the game's scripts. It registers the two scenes, loads the
// menu and turns commands read from standard input into taps, pointer presses, keys and frames.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Printed once at start-up and again for any unknown verb.
    /// </summary>
    const string Usage = "commands: click PATH | press PATH | release PATH | key NAME | wait SECONDS | screen | quit";

    public static int Main(string[] args)
    {
        // Only the exact pair "--prefs PATH" picks the prefs file; any other arguments fall back
        // to playerprefs.json.
        string prefs = args.Length == 2 && args[0] == "--prefs" ? args[1] : "playerprefs.json";
        Start(prefs);
        Console.WriteLine(Usage);
        string line;
        while (!Host.QuitRequested && (line = Console.ReadLine()) != null) Run(line);
        // Runs when standard input ends without a quit request having been seen, so the
        // application is quit either way.
        if (!Host.QuitRequested) Application.Quit();
        return 0;
    }

    /// <summary>Registers the scenes, reads the prefs file and loads the menu (scene 0).</summary>
    public static void Start(string prefsPath)
    {
        // Scenes must be registered before scene 0 can be loaded, and the prefs are reset before
        // the menu loads so it can read them.
        Scenes.Register();
        Host.Reset(prefsPath);
        SceneManager.LoadScene(0);
        Host.Frame();
    }

    /// <summary>Runs one command; each runs at least one frame.</summary>
    public static void Run(string line)
    {
        // Splitting into at most two parts keeps spaces inside the argument, e.g. "click
        // Car1/TUNE" gives verb "click" and argument "Car1/TUNE"; a blank line gives the verb "".
        string[] words = line.Trim().Split(new[] { ' ' }, 2);
        string verb = words[0], arg = words.Length > 1 ? words[1].Trim() : "";
        switch (verb)
        {
            case "click":
                // Find may return null, so the null-conditional call and the Unity bool check
                // together cover both a missing object and a missing Button.
                Button button = Find(arg)?.GetComponent<Button>();
                if (!button) Console.WriteLine("no button at " + arg);
                else if (!button.gameObject.activeInHierarchy) Console.WriteLine(arg + " is not shown");
                else if (!button.interactable) Console.WriteLine(arg + " is disabled");
                else Host.Queue(button.onClick.Invoke);
                break;
            case "press":
            case "release":
                GameObject target = Find(arg);
                if (!target) Console.WriteLine("nothing at " + arg);
                else foreach (Component c in target.GetComponents<Component>())
                {
                    // Every component on the object that handles the pointer event gets its own
                    // queued call with a fresh, empty event.
                    if (verb == "press" && c is IPointerDownHandler down) Host.Queue(() => down.OnPointerDown(new PointerEventData()));
                    if (verb == "release" && c is IPointerUpHandler up) Host.Queue(() => up.OnPointerUp(new PointerEventData()));
                }
                break;
            case "key":
                // Parsing ignores case, so "key escape" and "key Escape" give the same KeyCode.
                if (Enum.TryParse(arg, true, out KeyCode key)) Host.Key(key);
                else Console.WriteLine("no key " + arg);
                break;
            case "wait":
                // The invariant culture makes "2.5" parse the same under any locale; a successful
                // wait returns early and skips the trailing frame below.
                if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) { Host.Run(seconds); return; }
                Console.WriteLine("wait takes seconds, e.g. wait 2.5");
                break;
            case "screen":
                Console.Write(Host.Screen());
                break;
            case "quit":
                Application.Quit();
                return;
            case "":
                break;
            default:
                Console.WriteLine(Usage);
                break;
        }
        // Empty, unknown and failed commands still reach this frame.
        Host.Frame();
    }

    /// <summary>
    /// A path from a root object, as Transform.Find takes it, or from a unique object name
    /// (e.g. Car1/TUNE).
    /// </summary>
    public static GameObject Find(string path)
    {
        // The first name is matched across all objects: an active root wins, then any root; a
        // non-root counts only when it is the single object with that name, or the single shown
        // one. Otherwise the result is null.
        string[] parts = path.Split(new[] { '/' }, 2);
        var named = Host.All().Where(o => o.name == parts[0]).ToList();
        var roots = named.Where(o => !o.transform.parent).ToList();
        var shown = named.Where(o => o.activeInHierarchy).ToList();
        GameObject first = roots.Count > 0 ? roots.FirstOrDefault(o => o.activeInHierarchy) ?? roots[0]
            : named.Count == 1 ? named[0] : shown.Count == 1 ? shown[0] : null;
        if (!first || parts.Length == 1) return first;
        Transform found = first.transform.Find(parts[1]);
        return found ? found.gameObject : null;
    }
}
