// Stand-in for iTween, the tweening library, written from the calls the scripts make: MoveTo,
// ScaleTo, ScaleFrom, RotateTo, RotateBy and FadeTo move their target over the host's frames, end
// exactly on the target value and then send "oncomplete" with "oncompleteparams"; Stop ends an
// object's tweens. Every ease type runs as linear.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween
{
    public enum EaseType { linear, easeInQuad, easeInCirc, easeInBack, easeInExpo, easeInOutCirc, easeInOutCubic, easeOutQuad, easeOutCirc, easeOutBack, easeOutExpo, easeOutBounce, easeOutElastic }

    internal static List<iTween> tweens = new List<iTween>();

    GameObject target;
    string method;
    Dictionary<string, object> args = new Dictionary<string, object>();
    double startAt;
    bool running;
    Vector3 from, to;
    float elapsed, duration;

    public static Hashtable Hash(params object[] keysAndValues)
    {
        Hashtable hash = new Hashtable();
        for (int i = 0; i < keysAndValues.Length; i += 2) hash[keysAndValues[i]] = keysAndValues[i + 1];
        return hash;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Add(target, "MoveTo", args);
    public static void ScaleTo(GameObject target, Hashtable args) => Add(target, "ScaleTo", args);
    public static void ScaleFrom(GameObject target, Hashtable args) => Add(target, "ScaleFrom", args);
    public static void RotateTo(GameObject target, Hashtable args) => Add(target, "RotateTo", args);
    public static void RotateBy(GameObject target, Hashtable args) => Add(target, "RotateBy", args);
    public static void FadeTo(GameObject target, Hashtable args) => Add(target, "FadeTo", args);

    public static void Stop(GameObject target) => tweens.RemoveAll(t => t.target == target);

    static void Add(GameObject target, string method, Hashtable hash)
    {
        iTween tween = new iTween { target = target, method = method };
        foreach (DictionaryEntry entry in hash) tween.args[entry.Key.ToString().ToLower()] = entry.Value;
        if (tweens.Exists(t => t.target == target && t.method == method && Same(t.args, tween.args))) return;
        tweens.RemoveAll(t => t.target == target && t.Kind == tween.Kind);
        tween.startAt = Host.time + tween.Number("delay", 0);
        if (method == "ScaleFrom")
        {
            tween.to = target.transform.localScale;
            target.transform.localScale = tween.Given(tween.to);
        }
        tweens.Add(tween);
    }

    internal static void Step(float dt)
    {
        foreach (iTween tween in tweens.ToArray())
        {
            if (!tween.target) tweens.Remove(tween);
            if (!tweens.Contains(tween) || !tween.target.activeInHierarchy || Host.time + 0.0001 < tween.startAt) continue;
            if (!tween.running) tween.Begin();
            tween.elapsed += dt;
            float t = tween.duration > 0 ? Math.Min(1, tween.elapsed / tween.duration) : 1;
            tween.Value = tween.from + (tween.to - tween.from) * t;
            if (t < 1) continue;
            // Only pingpong repeats, swapping the ends; a loop type of loop finishes like none
            // here, while iTween restarts it.
            if (tween.Text("looptype") == "pingpong")
            {
                (tween.from, tween.to, tween.elapsed) = (tween.to, tween.from, 0);
                continue;
            }
            tweens.Remove(tween);
            if (tween.args.TryGetValue("oncomplete", out object callback))
                ((GameObject)tween.args.GetValueOrDefault("oncompletetarget") ?? tween.target).SendMessage((string)callback, tween.args.GetValueOrDefault("oncompleteparams"));
        }
    }

    void Begin()
    {
        running = true;
        from = Value;
        // RotateBy adds the given x, y and z as degrees; iTween multiplies them by 360, treating
        // them as whole turns.
        if (method == "RotateBy") to = from + Given(new Vector3());
        else if (method != "ScaleFrom") to = Given(from);
        Vector3 path = to - from;
        float speed = Number("speed", 0);
        duration = speed > 0 ? MathF.Sqrt(path.x * path.x + path.y * path.y + path.z * path.z) / speed : Number("time", 1);
    }

    Vector3 Given(Vector3 start)
    {
        // position must be a Vector3 here; iTween also accepts a Transform.
        if (args.TryGetValue("position", out object position)) return (Vector3)position;
        // FadeTo changes only the target's own SpriteRenderer alpha; iTween fades its renderers'
        // materials and, by default, its children's too.
        if (method == "FadeTo") return new Vector3(Number("alpha", start.x), 0);
        return new Vector3(Number("x", start.x), Number("y", start.y), Number("z", start.z));
    }

    string Kind => method.Replace("To", "").Replace("From", "").Replace("By", "");

    Vector3 Value
    {
        get
        {
            Transform t = target.transform;
            switch (Kind)
            {
                case "Move": return Text("islocal") == "true" ? t.localPosition : t.position;
                case "Scale": return t.localScale;
                case "Rotate": return t.eulerAngles;
                default: return new Vector3(target.GetComponent<SpriteRenderer>().color.a, 0);
            }
        }
        set
        {
            Transform t = target.transform;
            switch (Kind)
            {
                case "Move":
                    if (Text("islocal") == "true") t.localPosition = value;
                    else t.position = value;
                    break;
                case "Scale": t.localScale = value; break;
                case "Rotate": t.eulerAngles = value; break;
                default:
                    SpriteRenderer sprite = target.GetComponent<SpriteRenderer>();
                    sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, value.x);
                    break;
            }
        }
    }

    float Number(string key, float otherwise) => args.TryGetValue(key, out object value) ? Convert.ToSingle(value) : otherwise;

    string Text(string key) => args.TryGetValue(key, out object value) ? value.ToString().ToLower() : null;

    static bool Same(Dictionary<string, object> a, Dictionary<string, object> b)
    {
        if (a.Count != b.Count) return false;
        foreach (KeyValuePair<string, object> entry in a)
            if (!b.TryGetValue(entry.Key, out object value) || !Equals(entry.Value, value)) return false;
        return true;
    }
}
