// Stand-in for the LeanTween tween library: scaling a RectTransform over the engine's frames.
using System;
using UnityEngine;

/// <summary>
/// Starts tweens. Each runs from the next frame on, with scaled time.
/// </summary>
public static class LeanTween
{
    /// <summary>
    /// Tweens the transform's localScale to the given scale over the given seconds, then calls the
    /// descriptor's completion action.
    /// </summary>
    public static LTDescr scale(RectTransform rectTransform, Vector3 to, float time)
    {
        LTDescr tween = new LTDescr(rectTransform, to, time);
        StubFrames.EveryFrame(tween.Step);
        return tween;
    }
}

/// <summary>
/// A running tween: its ease and what to call when it ends.
/// </summary>
public class LTDescr
{
    private readonly RectTransform target;
    private readonly Vector3 from;
    private readonly Vector3 to;
    private readonly float time;
    private float elapsed;
    private bool bounce;
    private Action onComplete;

    public LTDescr(RectTransform target, Vector3 to, float time)
    {
        this.target = target;
        this.from = target.localScale;
        this.to = to;
        this.time = time;
    }

    /// <summary>
    /// Eases in with bounces, small ones first.
    /// </summary>
    public LTDescr setEaseInBounce()
    {
        bounce = true;
        return this;
    }

    public LTDescr setOnComplete(Action action)
    {
        onComplete = action;
        return this;
    }

    /// <summary>
    /// Moves the tween on by one frame; false once it has ended or its target is gone.
    /// </summary>
    public bool Step()
    {
        if (target == null)
        {
            return false;
        }
        elapsed += Time.deltaTime;
        float t = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
        float k = bounce ? 1f - BounceOut(1f - t) : t;
        target.localScale = new Vector3(
            from.x + (to.x - from.x) * k,
            from.y + (to.y - from.y) * k,
            from.z + (to.z - from.z) * k);
        if (t < 1f)
        {
            return true;
        }
        if (onComplete != null)
        {
            onComplete();
        }
        return false;
    }

    /// <summary>
    /// A ball dropped from 1 to 0, bouncing lower each time: 0 at t = 0 and 1 at t = 1.
    /// </summary>
    private static float BounceOut(float t)
    {
        if (t < 1f / 2.75f)
        {
            return 7.5625f * t * t;
        }
        if (t < 2f / 2.75f)
        {
            t -= 1.5f / 2.75f;
            return 7.5625f * t * t + 0.75f;
        }
        if (t < 2.5f / 2.75f)
        {
            t -= 2.25f / 2.75f;
            return 7.5625f * t * t + 0.9375f;
        }
        t -= 2.625f / 2.75f;
        return 7.5625f * t * t + 0.984375f;
    }
}
