// A console host that does Unity's part for the game, on the stand-ins in stubs/. It
// hands the engine the build's scenes (Scenes.cs), loads MainMenu and runs frames, taking one
// command a line from standard input, the player's and the engine's events:
//   <object> <method> [arguments]  a press on a UI button: that public method of a script on the
//                                  named active object, else on a hidden one of that name (a level
//                                  pack is named by its uid)
//   tap <x> <y>                    a touch at that point for one frame
//   touch <object> <other>         the other object's collider enters the first one's trigger
//   wait <seconds>                 frames for that much game time
//   show                           the active scene, and each active object: its path, its place,
//                                  and the text and sprite that it shows
// It ends at the end of the input, or when the game quits. The stand-ins print what is heard and
// played as it happens.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Digicrafts.IAP.Pro;
using Digicrafts.IAP.Pro.Core;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// The length of a frame, in seconds.
    /// </summary>
    public const float frame = 0.02f;

    public static void Main()
    {
        Scenes.Register();
        EngineHost.Boot("MainMenu");
        Settle();
        string line;
        while (!EngineHost.quit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                if (words.Length > 0)
                    Run(words);
                Settle();
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is InvalidCastException)
            {
                Console.WriteLine("Can't read: " + line);
            }
        }
    }

    static void Run(string[] words)
    {
        switch (words[0])
        {
            case "tap":
                EngineHost.Press(new Vector2(Number(words[1]), Number(words[2])), frame);
                break;
            case "touch":
                Touch(Find(words[1]), Find(words[2]));
                break;
            case "wait":
                for (float t = 0f; t < Number(words[1]) && !EngineHost.quit; t += frame)
                    EngineHost.Frame(frame);
                break;
            case "show":
                Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
                foreach (Transform shown in UnityEngine.Object.FindObjectsOfType<Transform>())
                    Console.WriteLine(Show(shown));
                break;
            default:
                Press(Target(words[0]), words[1], words.Skip(2).ToArray());
                break;
        }
    }

    /// <summary>
    /// Two frames after each command: a scene that it loads is loaded and started.
    /// </summary>
    static void Settle()
    {
        EngineHost.Frame(frame);
        EngineHost.Frame(frame);
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static GameObject Find(string name) =>
        GameObject.Find(name) ?? throw new FormatException("no active object " + name);

    /// <summary>
    /// A button's target is a reference, which reaches a hidden object too.
    /// </summary>
    static GameObject Target(string name) => GameObject.Find(name)
        ?? UnityEngine.Object.FindObjectsOfType<Transform>(true).Select(t => t.gameObject).FirstOrDefault(g => g.name == name)
        ?? throw new FormatException("no object " + name);

    /// <summary>
    /// An object as it is seen: its path from its root, its position, and the text and the sprite
    /// of its Text, Image and SpriteRenderer that are enabled.
    /// </summary>
    static string Show(Transform shown)
    {
        string line = shown.name;
        for (Transform parent = shown.parent; parent != null; parent = parent.parent)
            line = parent.name + "/" + line;
        // Rounded first, and with zero added, so that a place a little left of 0 prints as 0, not -0.
        line += string.Format(CultureInfo.InvariantCulture, " ({0}, {1})", Math.Round(shown.position.x, 2) + 0.0, Math.Round(shown.position.y, 2) + 0.0);
        Text text = shown.GetComponent<Text>();
        if (text != null && text.enabled)
            line += " text: " + text.text;
        Image image = shown.GetComponent<Image>();
        SpriteRenderer renderer = shown.GetComponent<SpriteRenderer>();
        Sprite sprite = image != null && image.enabled ? image.sprite : renderer != null && renderer.enabled ? renderer.sprite : null;
        if (sprite != null)
            line += " sprite: " + sprite.name;
        return line;
    }

    /// <summary>
    /// A contact: the other object's collider enters the trigger of the first, if it still has one.
    /// </summary>
    public static void Touch(GameObject trigger, GameObject other)
    {
        if (trigger.GetComponent<Collider2D>() != null)
            trigger.SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>());
    }

    /// <summary>
    /// A UI button's press: the public method of a script on the object, its arguments read as the
    /// method's parameter types.
    /// </summary>
    static void Press(GameObject target, string method, string[] arguments)
    {
        foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>())
        {
            MethodInfo m = script.GetType().GetMethods()
                .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == arguments.Length);
            if (m == null)
                continue;
            object[] values = m.GetParameters().Select((p, i) => p.ParameterType == typeof(IAPGameLevel)
                ? IAPInventoryManager.GetGameLevel(arguments[i])
                : Convert.ChangeType(arguments[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
            try
            {
                m.Invoke(script, values);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
            return;
        }
        Console.WriteLine("No method " + method + " on " + target.name);
    }
}
