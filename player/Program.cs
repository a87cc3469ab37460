// The start: stands in for the Unity player. It boots the game at Splash, then reads one command
// a line from standard input, runs it, and prints what it did, each scene change and what the
// scripts log. See the README for the commands.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

    public static void Main()
    {
        Scenes.Boot();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                Console.WriteLine(Run(line));
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + (e.InnerException ?? e).Message);
            }
        }
        if (!Engine.quit)
            Application.Quit();
    }

    /// <summary>Runs one command line and tells what it did.</summary>
    public static string Run(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (w.FirstOrDefault())
        {
            case null:
                return "";
            case "tap":
                return Tap(w[1], w.Skip(2).Select(int.Parse).Cast<object>().ToArray());
            case "wait":
                Engine.Run(float.Parse(w[1], CultureInfo.InvariantCulture));
                return "waited " + w[1] + " s";
            case "enter":
                return Contact("OnTriggerEnter", w[1]);
            case "exit":
                return Contact("OnTriggerExit", w[1]);
            case "hit":
                return Contact("OnCollisionEnter", w[1]);
            case "jump":
                Bike().GetComponent<RMCRealisticMotorcycleController>().Speed = float.Parse(w[1], CultureInfo.InvariantCulture);
                return Ground(null, "both wheels off the ground at " + w[1]);
            case "land":
                return Ground((w.Length > 1 ? GameObject.FindWithTag(w[1]) : GameObject.Find("Ground")).GetComponent<Collider>(), "landed");
            case "show":
                return w[1] + " = " + Describe(Member(w[1], out object owner) switch
                {
                    FieldInfo f => f.GetValue(owner),
                    PropertyInfo p => p.GetValue(owner),
                    _ => null
                });
            case "prefs":
                return string.Join("\n", PlayerPrefs.All.Select(p => p.Key + " = " + p.Value));
            default:
                return "unknown command " + w[0];
        }
    }

    static GameObject Bike() => UnityEngine.Object.FindObjectOfType<CarDrive>().gameObject;

    /// <summary>Finds Class.Member and the live behaviour of that class, if any.</summary>
    static MemberInfo Member(string target, out object owner)
    {
        string[] parts = target.Split('.');
        Type type = typeof(Splash).Assembly.GetType(parts[0]) ?? typeof(Engine).Assembly.GetType(parts[0])
            ?? throw new ArgumentException("no class " + parts[0]);
        owner = UnityEngine.Object.FindObjectOfType(type);
        MemberInfo m = type.GetMember(parts[1], Members).FirstOrDefault() ?? throw new ArgumentException("no member " + target);
        if (owner == null && !(m is FieldInfo { IsStatic: true }))
            throw new ArgumentException(parts[0] + " is not in this scene");
        return m;
    }

    static string Tap(string target, object[] args)
    {
        MemberInfo m = Member(target, out object owner);
        if (m is MethodInfo method)
            method.Invoke(owner, args);
        else
            ((Button)((FieldInfo)m).GetValue(owner)).onClick.Invoke();
        Engine.Frame();
        return "tapped " + target;
    }

    static string Contact(string message, string tag)
    {
        GameObject bike = Bike(), other = GameObject.FindWithTag(tag);
        if (!other)
            return "no " + tag + " here";
        Collider c = other.GetComponent<Collider>();
        if (message == "OnCollisionEnter")
            bike.SendMessage(message, new Collision { collider = c, contacts = new[] { new ContactPoint { point = other.transform.position } } });
        else
        {
            bike.SendMessage(message, c);
            other.SendMessage(message, bike.GetComponent<Collider>());
        }
        Engine.Frame();
        return message + " " + tag;
    }

    static string Ground(Collider ground, string done)
    {
        CarDrive drive = Bike().GetComponent<CarDrive>();
        drive.FrontWheel.ground = drive.RearWheel.ground = ground;
        Engine.Frame();
        return done;
    }

    static string Describe(object v) => v switch
    {
        Text t => t.text,
        UILabel l => l.text,
        GameObject g => g.activeSelf ? "active" : "inactive",
        Transform t => t.position.ToString(),
        Image i => i.fillAmount.ToString("0.##"),
        UISprite s => s.spriteName ?? s.fillAmount.ToString("0.##"),
        TweenScale t => t.transform.localScale.y > .5f ? "shown" : "hidden",
        TweenPosition t => t.transform.localPosition.ToString(),
        Button b => b.interactable ? "interactable" : "not interactable",
        Behaviour b => b.enabled ? "enabled" : "disabled",
        Array a => string.Join(", ", a.Cast<object>().Select(Describe)),
        _ => v?.ToString() ?? "null"
    };
}
