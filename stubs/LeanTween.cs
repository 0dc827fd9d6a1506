// Stand-in for the LeanTween add-on: moves a GameObject's position or a RectTransform's
// anchoredPosition over game time; Host plays the tweens each frame.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Only linear and easeOutQuad exist here; LeanTween's own LeanTweenType has many more eases, such
/// as easeInQuad.
/// </summary>
public enum LeanTweenType { linear, easeOutQuad }

public class LTDescr
{
    internal readonly GameObject target;
    readonly Action<float> apply;
    readonly float from, to, time;
    float elapsed;
    LeanTweenType ease;
    Action onComplete;

    internal LTDescr(GameObject target, float from, float to, float time, Action<float> apply)
    {
        this.target = target;
        this.from = from;
        this.to = to;
        this.time = time;
        this.apply = apply;
        // A zero time lands at once.
        if (time <= 0) apply(to);
    }

    public LTDescr setEase(LeanTweenType type)
    {
        ease = type;
        return this;
    }

    public LTDescr setOnComplete(Action action)
    {
        onComplete = action;
        return this;
    }

    internal bool Step(float deltaTime)
    {
        elapsed += deltaTime;
        float t = time > 0 ? Math.Min(1, elapsed / time) : 1;
        if (ease == LeanTweenType.easeOutQuad) t = t * (2 - t);
        apply(t < 1 ? from + (to - from) * t : to);
        if (elapsed < time) return false;
        onComplete?.Invoke();
        return true;
    }
}

public static class LeanTween
{
    internal static readonly List<LTDescr> tweens = new List<LTDescr>();

    public static LTDescr moveX(GameObject gameObject, float to, float time)
    {
        var t = gameObject.transform;
        return Add(gameObject, t.position.x, to, time, x => t.position = new Vector3(x, t.position.y, t.position.z));
    }

    public static LTDescr moveY(GameObject gameObject, float to, float time)
    {
        var t = gameObject.transform;
        return Add(gameObject, t.position.y, to, time, y => t.position = new Vector3(t.position.x, y, t.position.z));
    }

    public static LTDescr moveX(RectTransform rect, float to, float time)
    {
        return Add(rect.gameObject, rect.anchoredPosition.x, to, time, x => rect.anchoredPosition = new Vector2(x, rect.anchoredPosition.y));
    }

    public static LTDescr moveY(RectTransform rect, float to, float time)
    {
        return Add(rect.gameObject, rect.anchoredPosition.y, to, time, y => rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, y));
    }

    // Drops the object's running tweens; their onComplete is not called.
    public static void cancel(GameObject gameObject)
    {
        tweens.RemoveAll(tween => tween.target == gameObject);
    }

    static LTDescr Add(GameObject target, float from, float to, float time, Action<float> apply)
    {
        var tween = new LTDescr(target, from, to, time, apply);
        tweens.Add(tween);
        return tween;
    }

    internal static void Update(float deltaTime)
    {
        foreach (var tween in tweens.ToList())
        {
            if (tween.Step(deltaTime)) tweens.Remove(tween);
        }
    }
}
