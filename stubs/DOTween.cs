// A plain stand-in for DOTween.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening;

public class Tween
{
    internal CanvasGroup target;
    internal float from, to, duration, elapsed;
    internal bool unscaled;
    internal Action onComplete;

    public Tween SetUpdate(bool isIndependentUpdate)
    {
        unscaled = isIndependentUpdate;
        return this;
    }

    public Tween OnComplete(Action action)
    {
        onComplete = action;
        return this;
    }
}

public static class DOTween
{
    static List<Tween> running = new();

    public static Tween DOFade(this CanvasGroup target, float endValue, float duration)
    {
        Tween tween = new Tween { target = target, from = target.alpha, to = endValue, duration = duration };
        running.Add(tween);
        return tween;
    }

    internal static void Step()
    {
        foreach (Tween tween in running.ToArray())
        {
            tween.elapsed += tween.unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
            float part = Math.Min(tween.elapsed / tween.duration, 1);
            // Interpolates linearly, unlike DOTween, whose default ease is OutQuad. Tweens also
            // advance only when PlayerLoop.Frame calls Step.
            tween.target.alpha = tween.from + (tween.to - tween.from) * part;
            if (part < 1)
                continue;
            running.Remove(tween);
            tween.onComplete?.Invoke();
        }
    }
}
