// The console host: does the engine player's part. It loads scene 0, builds each scene in code when
// the scripts load it (Scenes.cs), runs fixed short frames and turns typed commands, one a line, into
// a player's taps and holds and the trigger contacts physics would report.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public partial class Host
{
    public const float FrameLength = 0.02f;
    const string Usage = "usage: click NAME | press NAME | release NAME | enter OBJ OTHER | stay OBJ OTHER SECONDS | leave OBJ OTHER | wait SECONDS | show NAME | prefs KEY...";

    /// <summary>Hold controls of the scene: what touching and letting go do.</summary>
    readonly Dictionary<GameObject, (UnityAction press, UnityAction release)> holds = new();
    bool loaded;

    public static void Main()
    {
        var host = new Host();
        for (string line; (line = Console.ReadLine()) != null;) host.Do(line);
    }

    public Host()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Engine.Reset();
        Engine.SceneBuilder = Build;
        Application.LoadLevel(0);
        Settle();
    }

    /// <summary>After a scene load, runs its first frame, so that the scene's scripts have started before the next command.</summary>
    void Settle()
    {
        while (loaded)
        {
            loaded = false;
            Engine.Frame(FrameLength);
        }
    }

    /// <summary>The object of that name, an active one first.</summary>
    public static GameObject Find(string name) =>
        Engine.Objects.Where(g => g.name == name).OrderBy(g => !g.activeInHierarchy).FirstOrDefault();

    public void Do(string line)
    {
        var a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (a.FirstOrDefault())
            {
                case null: break;
                case "click" when a.Length == 2:
                    var button = Need(a[1]).GetComponent<Button>();
                    if (button == null || !button.gameObject.activeInHierarchy || !button.interactable) Console.WriteLine(a[1] + " is not tappable");
                    else Engine.Run(button.onClick.Invoke);
                    break;
                case "press" or "release" when a.Length == 2:
                    var go = Need(a[1]);
                    if (!holds.TryGetValue(go, out var hold) || !go.activeInHierarchy) Console.WriteLine(a[1] + " is not a control in reach");
                    else Engine.Run(() => (a[0] == "press" ? hold.press : hold.release)?.Invoke());
                    break;
                case "enter" or "leave" when a.Length == 3:
                    var (obj, other) = (Need(a[1]), Need(a[2]));
                    Engine.Run(() => { if (!Engine.Trigger(obj, other, a[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit")) Console.WriteLine("no contact"); });
                    break;
                case "stay" when a.Length == 4:
                    var (zone, body) = (Need(a[1]), Need(a[2]));
                    bool touched = false;
                    for (int f = Frames(a[3]); f > 0; f--) Engine.Frame(FrameLength, () => touched |= Engine.Trigger(zone, body, "OnTriggerStay"));
                    if (!touched) Console.WriteLine("no contact");
                    break;
                case "wait" when a.Length == 2:
                    for (int f = Frames(a[1]); f > 0; f--) Engine.Frame(FrameLength);
                    break;
                case "show" when a.Length == 2:
                    Console.WriteLine(Show(Need(a[1])));
                    break;
                case "prefs" when a.Length > 1:
                    Console.WriteLine(string.Join(" ", a.Skip(1).Select(k => k + "=" + PlayerPrefs.GetInt(k, 0))));
                    break;
                default:
                    Console.WriteLine(Usage);
                    break;
            }
        }
        catch (Exception e) when (e is FormatException or KeyNotFoundException)
        {
            Console.WriteLine(e.Message);
        }
        Settle();
    }

    static GameObject Need(string name) => Find(name) ?? throw new KeyNotFoundException("no object " + name);

    static int Frames(string seconds) => (int)Math.Round(float.Parse(seconds, CultureInfo.InvariantCulture) / FrameLength);

    /// <summary>One line: active or not, position, rotation, a Text's text, an Image's fill, a Button's interactable, a Rigidbody's constraints and kinematic flag, its scripts' number, bool and text fields.</summary>
    static string Show(GameObject g)
    {
        var parts = new List<string> { g.name, "active=" + g.activeInHierarchy, "pos=" + g.transform.position, "rot=" + g.transform.eulerAngles };
        if (g.GetComponent<Text>() is Text t) parts.Add("text=\"" + t.text + "\"");
        if (g.GetComponent<Image>() is Image i) parts.Add("fill=" + i.fillAmount + " sprite=" + i.sprite?.name);
        if (g.GetComponent<Button>() is Button b) parts.Add("interactable=" + b.interactable);
        if (g.GetComponent<Rigidbody>() is Rigidbody r) parts.Add("constraints=" + r.constraints + " kinematic=" + r.isKinematic);
        foreach (var s in g.GetComponents<MonoBehaviour>())
            foreach (var f in s.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if (f.FieldType == typeof(int) || f.FieldType == typeof(float) || f.FieldType == typeof(bool) || f.FieldType == typeof(string))
                    parts.Add(s.GetType().Name + "." + f.Name + "=" + f.GetValue(s));
        return string.Join(" ", parts);
    }
}
