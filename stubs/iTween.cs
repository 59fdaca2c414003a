// Stand-in for iTween, the tween library the scripts call (Hash, MoveTo, RotateTo, PunchScale),
// written from those callers: a tween is a component on its target that moves, turns or scales it
// in Update.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInQuad, easeOutQuad, easeInOutSine }
    public enum LoopType { none, loop, pingPong }

    Vector3 from, to;
    bool punch, rotate, isLocal, ignoreTimeScale;
    float time = 1, elapsed;
    EaseType easeType;
    LoopType loopType;

    /// <summary>Pairs keys and values: Hash("y", 2f, "time", 1f).</summary>
    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
        return hash;
    }

    /// <summary>Moves to the values of the "x", "y" and "z" keys, local when "isLocal" is true.</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        var tween = Add(target, args);
        tween.from = tween.isLocal ? target.transform.localPosition : target.transform.position;
        tween.to = Axes(args, tween.from);
    }

    /// <summary>Turns to the angles in degrees of the "x", "y" and "z" keys.</summary>
    public static void RotateTo(GameObject target, Hashtable args)
    {
        var tween = Add(target, args);
        tween.rotate = true;
        tween.from = target.transform.eulerAngles;
        tween.to = Axes(args, tween.from);
    }

    /// <summary>Jolts the scale by the "x" and "y" amounts and settles back to the original.</summary>
    public static void PunchScale(GameObject target, Hashtable args)
    {
        var tween = Add(target, args);
        tween.punch = true;
        tween.from = target.transform.localScale;
        tween.to = tween.from + Axes(args, new Vector3(0, 0, 0));
    }

    static iTween Add(GameObject target, Hashtable args)
    {
        var tween = target.AddComponent<iTween>();
        tween.isLocal = args["isLocal"] is true;
        tween.ignoreTimeScale = args["ignoretimescale"] is true;
        if (args["time"] is float time) tween.time = time;
        if (args["delay"] is float delay) tween.elapsed = -delay;
        if (args["easetype"] is EaseType easeType) tween.easeType = easeType;
        if (args["looptype"] is LoopType loopType) tween.loopType = loopType;
        return tween;
    }

    static Vector3 Axes(Hashtable args, Vector3 v) =>
        new Vector3(args["x"] is float x ? x : v.x, args["y"] is float y ? y : v.y, args["z"] is float z ? z : v.z);

    void Update()
    {
        elapsed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        if (elapsed < 0) return;
        float p = elapsed / time;
        if (loopType == LoopType.loop) p %= 1;
        else if (loopType == LoopType.pingPong) p = 1 - Math.Abs(p % 2 - 1);
        else if (p >= 1)
        {
            p = 1;
            enabled = false;
        }

        if (punch) transform.localScale = from + (to - from) * (MathF.Sin(p * 4 * MathF.PI) * (1 - p));
        else if (rotate) transform.eulerAngles = from + (to - from) * Ease(p);
        else if (isLocal) transform.localPosition = from + (to - from) * Ease(p);
        else transform.position = from + (to - from) * Ease(p);
    }

    float Ease(float p)
    {
        switch (easeType)
        {
            case EaseType.easeInQuad: return p * p;
            case EaseType.easeOutQuad: return p * (2 - p);
            case EaseType.easeInOutSine: return (1 - MathF.Cos(MathF.PI * p)) / 2;
            default: return p;
        }
    }
}
