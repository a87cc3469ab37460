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
    /// <summary>
    /// Lets a command reach private and static fields, properties and methods by name, as Member
    /// looks them up.
    /// </summary>
    const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

    public static void Main()
    {
        Scenes.Boot();
        string line;
        // The loop ends at the end of input or once a script has set Engine.quit. Each line is
        // handled by Run and its result is printed.
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                Console.WriteLine(Run(line));
            }
            catch (Exception e)
            {
                // Members reached through reflection wrap a script's exception in
                // TargetInvocationException, so the inner message is printed when there is one. A
                // bad command prints an error line and the loop goes on with the next one.
                Console.WriteLine("error: " + (e.InnerException ?? e).Message);
            }
        }
        // At the end of input the app quits unless a script has already quit it.
        if (!Engine.quit)
            Application.Quit();
    }

    /// <summary>Runs one command line and tells what it did.</summary>
    public static string Run(string line)
    {
        // RemoveEmptyEntries keeps doubled spaces from making empty words. A blank line gives no
        // words, so FirstOrDefault is null and the command prints an empty line. A missing word in
        // a command throws an index error, which Main prints.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (w.FirstOrDefault())
        {
            case null:
                return "";
            case "tap":
                // Each word after the target is parsed as an int and boxed for MethodInfo.Invoke,
                // so "tap Class.Method 2 5" calls Method(2, 5).
                return Tap(w[1], w.Skip(2).Select(int.Parse).Cast<object>().ToArray());
            case "wait":
                // Engine.Run turns seconds into frames at 60 per second, so "wait 1" runs 60
                // frames and "wait 0" runs none.
                Engine.Run(Number(w[1]));
                return "waited " + w[1] + " s";
            case "enter":
                // enter and exit take a tag and an optional object name. With no name, the bike is
                // the object that moves.
                return Contact("OnTriggerEnter", w[1], w.ElementAtOrDefault(2));
            case "exit":
                return Contact("OnTriggerExit", w[1], w.ElementAtOrDefault(2));
            case "hit":
                return Contact("OnCollisionEnter", w[1], null);
            case "jump":
                // The speed is set before Ground runs its frame, so the scripts see the take-off
                // speed while both wheels have no ground.
                Bike().GetComponent<RMCRealisticMotorcycleController>().Speed = Number(w[1]);
                return Ground(null, "both wheels off the ground at " + w[1]);
            case "land":
                // With a tag, the bike lands on the first active object with that tag. Without
                // one, it lands on the first active object named Ground. If neither is found, the
                // result is a NullReferenceException, printed as an error.
                return Ground((w.Length > 1 ? GameObject.FindWithTag(w[1]) : GameObject.Find("Ground")).GetComponent<Collider>(), "landed");
            case "ride":
                return Ride(Number(w[1]), Number(w[2]));
            case "drag":
                // The touch exists for exactly one frame and is then cleared, so later frames see
                // no touch.
                Input.touches.Add(new Touch { phase = TouchPhase.Moved, position = new Vector2(Number(w[1]), Number(w[2])), deltaPosition = new Vector2(Number(w[3]), Number(w[4])) });
                Engine.Frame();
                Input.touches.Clear();
                return "dragged at " + w[1] + ", " + w[2] + " by " + w[3] + ", " + w[4];
            case "network":
                // Any word other than "off" makes the network reachable again.
                Application.internetReachability = w[1] == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
                return "network " + w[1];
            case "slide":
                ((Slider)Value(w[1])).value = Number(w[2]);
                return w[1] + " = " + w[2];
            case "show":
                return w[1] + " = " + Describe(Value(w[1]));
            case "prefs":
                // Prints each stored key and value, one per line.
                return string.Join("\n", PlayerPrefs.All.Select(p => p.Key + " = " + p.Value));
            default:
                return "unknown command " + w[0];
        }
    }

    /// <summary>
    /// Takes the first active CarDrive. When no bike is in the scene, the null result throws on
    /// .gameObject.
    /// </summary>
    static GameObject Bike() => UnityEngine.Object.FindObjectOfType<CarDrive>().gameObject;

    /// <summary>
    /// Invariant culture makes "0.5" parse the same on every locale.
    /// </summary>
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>
    /// Finds Class.Member, split at the last dot, the class named in full or in UnityEngine, and
    /// the live behaviour of that class, if any.
    /// </summary>
    static MemberInfo Member(string target, out object owner)
    {
        // The split is at the last dot, so "I2.Loc.Localize.enabled" gives class "I2.Loc.Localize"
        // and member "enabled". A target with no dot makes Substring throw.
        int dot = target.LastIndexOf('.');
        string name = target.Substring(0, dot);
        // The game's assembly is searched first, then the engine's assembly as named, then with
        // "UnityEngine." put in front.
        Type type = typeof(Splash).Assembly.GetType(name) ?? typeof(Engine).Assembly.GetType(name)
            ?? typeof(Engine).Assembly.GetType("UnityEngine." + name) ?? throw new ArgumentException("no class " + name);
        // The owner is the first matching component on an active object, and may be null.
        owner = UnityEngine.Object.FindObjectOfType(type);
        // Only the first member of that name is taken. With overloads, that is whichever one
        // GetMember returns first.
        MemberInfo m = type.GetMember(target.Substring(dot + 1), Members).FirstOrDefault() ?? throw new ArgumentException("no member " + target);
        // A static member needs no live owner. An instance member whose class has no live instance
        // is refused.
        if (owner == null && !(m is FieldInfo { IsStatic: true } || m is PropertyInfo { GetMethod.IsStatic: true } || m is MethodInfo { IsStatic: true }))
            throw new ArgumentException(name + " is not in this scene");
        return m;
    }

    static object Value(string target)
    {
        MemberInfo m = Member(target, out object owner);
        return Read(m, owner);
    }

    /// <summary>
    /// Anything that is neither a field nor a property, such as a method, reads as null.
    /// </summary>
    static object Read(MemberInfo m, object owner) => m is FieldInfo f ? f.GetValue(owner) : (m as PropertyInfo)?.GetValue(owner);

    /// <summary>Calls the method, clicks the Button, or plays the tween forward as the NGUI button
    /// wired to it would.</summary>
    static string Tap(string target, object[] args)
    {
        MemberInfo m = Member(target, out object owner);
        // A method is called with the given arguments. Otherwise the member's value is checked as
        // a tweener and then as a Button, and any other value fails the Button cast.
        if (m is MethodInfo method)
            method.Invoke(owner, args);
        else if (Read(m, owner) is UITweener tween)
            tween.PlayForward();
        else
            ((Button)Read(m, owner)).onClick.Invoke();
        // One frame runs after the tap, so Update and the coroutines react before the result is
        // printed.
        Engine.Frame();
        return "tapped " + target;
    }

    /// <summary>The named object, the bike when none is named, meets the first live object with the
    /// tag.</summary>
    static string Contact(string message, string tag, string name)
    {
        GameObject mover = name == null ? Bike() : GameObject.Find(name), other = GameObject.FindWithTag(tag);
        if (!mover || !other)
            return "no " + (mover ? tag : name) + " here";
        Collider c = other.GetComponent<Collider>();
        // A collision goes only to the mover, with one contact at the other object's position.
        // Trigger messages go both ways, each side getting the other's collider.
        if (message == "OnCollisionEnter")
            mover.SendMessage(message, new Collision { collider = c, contacts = new[] { new ContactPoint { point = other.transform.position } } });
        else
        {
            mover.SendMessage(message, c);
            other.SendMessage(message, mover.GetComponent<Collider>());
        }
        Engine.Frame();
        return message + " " + tag;
    }

    static string Ground(Collider ground, string done)
    {
        CarDrive drive = Bike().GetComponent<CarDrive>();
        // Both wheels share one ground. Null means airborne, as "jump" uses it.
        drive.FrontWheel.ground = drive.RearWheel.ground = ground;
        Engine.Frame();
        return done;
    }

    /// <summary>
    /// The ride's throttle and motion as the motorcycle controller and the physics would give
    /// them: KMH along the bike's forward (negative rolls back), the wheels turning for that speed
    /// on a 0.3 m radius.
    /// </summary>
    static string Ride(float input, float kmh)
    {
        GameObject bike = Bike();
        RMCRealisticMotorcycleController rmc = bike.GetComponent<RMCRealisticMotorcycleController>();
        CarDrive drive = bike.GetComponent<CarDrive>();
        rmc.motorInput = input;
        rmc.reversing = input < 0;
        rmc.Speed = Math.Abs(kmh);
        // The velocity keeps the sign of kmh, so a negative value moves the bike backwards while
        // Speed stays positive. For example, 36 km/h gives 10 m/s along forward.
        rmc.rigid.velocity = bike.transform.forward * (kmh / 3.6f);
        // The rpm is metres per second over the wheel's circumference, times 60. For 36 km/h that
        // is 10 / (2π·0.3 ≈ 1.885) × 60 ≈ 318.3 rpm, and it is negative when rolling back.
        drive.FrontWheel.rpm = drive.RearWheel.rpm = kmh / 3.6f / (2 * MathF.PI * 0.3f) * 60;
        Engine.Frame();
        return "riding at " + kmh + " km/h";
    }

    /// <summary>
    /// The switch takes the first arm whose type matches, so the general Behaviour arm (enabled or
    /// disabled) sits after the specific ones. Arrays are described element by element through the
    /// same switch. Any behaviour whose object is inactive in the hierarchy gets ", object
    /// inactive" added.
    /// </summary>
    static string Describe(object v) => v switch
    {
        Text t => t.text,
        UILabel l => l.text,
        GameObject g => (g.activeSelf ? "active at " : "inactive at ") + g.transform.localPosition,
        Transform t => t.position + ", turned " + t.localEulerAngles + (t is RectTransform r ? ", size " + r.sizeDelta : ""),
        Rect r => $"x {r.x}, y {r.y}, width {r.width}, height {r.height}",
        Image i => i.fillAmount.ToString("0.##"),
        UISprite s => s.spriteName ?? s.fillAmount.ToString("0.##"),
        TweenScale t => t.transform.localScale.y > .5f ? "shown" : "hidden",
        TweenPosition t => t.transform.localPosition.ToString(),
        Button b => b.interactable ? "interactable" : "not interactable",
        AudioSource a => a.isPlaying ? "playing" : "stopped",
        Animation a => a.playing ?? "no clip",
        Slider s => s.value.ToString("0.##"),
        PlusButton b => b.shown ? "shown" : "hidden",
        Rigidbody r => r.velocity + (r.constraints == RigidbodyConstraints.FreezeAll ? ", frozen" : ", not frozen"),
        Material m => m.color + ", " + (m.mainTexture?.name ?? "no texture"),
        Behaviour b => b.enabled ? "enabled" : "disabled",
        Array a => string.Join(", ", a.Cast<object>().Select(Describe)),
        _ => v?.ToString() ?? "null"
    } + (v is Behaviour o && !o.gameObject.activeInHierarchy ? ", object inactive" : "");
}
