// Replacement for the iTween tweening library, written from its callers: MoveTo, ScaleTo and
// RotateTo tween a target's position, scale or euler angles on scaled time, eased, looped or
// ping-ponged, and send oncomplete to oncompletetarget when a run ends.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutSine, easeOutElastic }
    public enum LoopType { none, loop, pingPong }

    enum Kind { Move, Scale, Rotate }

    Kind kind;
    Hashtable args;
    bool local, begun;
    bool[] axes;
    Vector3 from, to;
    float time, delay, elapsed;
    EaseType ease;
    LoopType loop;

    // Keys are matched without regard to case.
    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i].ToString().ToLowerInvariant()] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, Kind.Move, args);
    public static void ScaleTo(GameObject target, Hashtable args) => Launch(target, Kind.Scale, args);
    public static void RotateTo(GameObject target, Hashtable args) => Launch(target, Kind.Rotate, args);

    // A new tween of the same kind replaces the one running on the object.
    static void Launch(GameObject target, Kind kind, Hashtable args)
    {
        foreach (iTween old in target.components.OfType<iTween>())
            if (old.kind == kind) { old.enabled = false; Destroy(old); }
        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.local = kind == Kind.Scale || args["islocal"] is true;
        tween.delay = Number(args["delay"], 0);
        // With no easetype the tween is linear. iTween's own default is easeOutExpo.
        tween.ease = args["easetype"] is EaseType e ? e : EaseType.linear;
        tween.loop = args["looptype"] is LoopType l ? l : LoopType.none;
    }

    static float Number(object value, float fallback) => value == null ? fallback : Convert.ToSingle(value);

    Vector3 Current
    {
        get => kind == Kind.Move ? (local ? transform.localPosition : transform.position)
            : kind == Kind.Scale ? transform.localScale
            : local ? transform.localEulerAngles : transform.eulerAngles;
        set
        {
            if (kind == Kind.Scale) transform.localScale = value;
            else if (kind == Kind.Move && local) transform.localPosition = value;
            else if (kind == Kind.Move) transform.position = value;
            else if (local) transform.localEulerAngles = value;
            else transform.eulerAngles = value;
        }
    }

    // Starts from the value at hand once the delay is over; time is given, or distance / speed.
    void Begin()
    {
        begun = true;
        from = to = Current;
        // For all three kinds, only "position", x, y and z are read. iTween's RotateTo takes
        // "rotation" and ScaleTo takes "scale". Here those keys select no axis, so the value stays
        // where it is.
        Vector3 goal = args["position"] is Vector3 p ? p : from;
        axes = new[] { args.ContainsKey("x") || args.ContainsKey("position"), args.ContainsKey("y") || args.ContainsKey("position"), args.ContainsKey("z") || args.ContainsKey("position") };
        to = new Vector3(Number(args["x"], goal.x), Number(args["y"], goal.y), Number(args["z"], goal.z));
        time = args.ContainsKey("speed") ? (to - from).magnitude / Number(args["speed"], 1) : Number(args["time"], 1);
    }

    void Update()
    {
        if (!begun)
        {
            delay -= Time.deltaTime;
            if (delay > 0) return;
            Begin();
        }
        elapsed += Time.deltaTime;
        float t = time <= 0 ? 1 : Math.Min(1, elapsed / time);
        Apply(Ease(t));
        if (t < 1) return;
        elapsed = 0;
        if (loop == LoopType.pingPong) (from, to) = (to, from);
        else if (loop == LoopType.loop) Apply(0);
        else { enabled = false; Destroy(this); }
        if (args["oncomplete"] is string message)
            (args["oncompletetarget"] as GameObject ?? gameObject).SendMessage(message);
    }

    void Apply(float f)
    {
        Vector3 v = Current, now = from + (to - from) * f;
        Current = new Vector3(axes[0] ? now.x : v.x, axes[1] ? now.y : v.y, axes[2] ? now.z : v.z);
    }

    float Ease(float t) => ease switch
    {
        EaseType.easeOutSine => (float)Math.Sin(t * Math.PI / 2),
        EaseType.easeOutElastic => t >= 1 ? 1 : (float)(Math.Pow(2, -10 * t) * Math.Sin((t * 10 - 0.75) * (2 * Math.PI / 3)) + 1),
        _ => t,
    };
}
