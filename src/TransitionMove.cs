/*
 * Slides a UI element's anchored position between two points over time, with an optional delay and
 * one of three easing curves. Start or a public start call fills currentParam_ with a duration,
 * delay and easing. startTransition then sets isRunning_ at once or after an Invoke delay, and
 * Update advances t_ each frame and asks Easing for the interpolated position. On reaching either
 * end the tween stops, restarts or reverses according to type, fires completeAction, and removes
 * its own component when oneTime is set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// Bundles the timing settings for one run; start can pick one from transitionParams by index
/// instead of using the component's own fields.
/// </summary>
[System.Serializable]
public class TransitionParams
{
    public float duration;
    public float delay;
    public EaseType easing;
}

public class BaseTween : MonoBehaviour
{
}

public static class Easing
{
    /// <summary>
    /// Uses c = to - from as the change, so t = 0 gives from and t = d gives to; an EaseType other
    /// than the three handled gives 0.
    /// </summary>
    public static float changeValue(float from, float to, float t, float d, EaseType type)
    {
        float c = to - from;
        if (type == EaseType.Linear)
            return Linear(t, from, c, d);
        else if (type == EaseType.EaseInQuad)
            return EaseInQuad(t, from, c, d);
        else if (type == EaseType.EaseOutQuad)
            return EaseOutQuad(t, from, c, d);

        return 0.0f;
    }

    public static Vector2 changeVector2(Vector2 from, Vector2 to, float t, float d, EaseType type)
    {
        float cx = to.x - from.x;
        float cy = to.y - from.y;
        float ox, oy;
        if (type == EaseType.Linear)
        {
            ox = Linear(t, from.x, cx, d);
            oy = Linear(t, from.y, cy, d);
        }
        else if (type == EaseType.EaseInQuad)
        {
            ox = EaseInQuad(t, from.x, cx, d);
            oy = EaseInQuad(t, from.y, cy, d);
        }
        else if (type == EaseType.EaseOutQuad)
        {
            ox = EaseOutQuad(t, from.x, cx, d);
            oy = EaseOutQuad(t, from.y, cy, d);
        }
        else
        {
            ox = oy = 0.0f;
        }

        return new Vector2(ox, oy);
    }

    public static Vector3 changeVector3(Vector3 from, Vector3 to, float t, float d, EaseType type)
    {
        float cx = to.x - from.x;
        float cy = to.y - from.y;
        float cz = to.z - from.z;
        float ox, oy, oz;
        if (type == EaseType.Linear)
        {
            ox = Linear(t, from.x, cx, d);
            oy = Linear(t, from.y, cy, d);
            oz = Linear(t, from.z, cz, d);
        }
        else if (type == EaseType.EaseInQuad)
        {
            ox = EaseInQuad(t, from.x, cx, d);
            oy = EaseInQuad(t, from.y, cy, d);
            oz = EaseInQuad(t, from.z, cz, d);
        }
        else if (type == EaseType.EaseOutQuad)
        {
            ox = EaseOutQuad(t, from.x, cx, d);
            oy = EaseOutQuad(t, from.y, cy, d);
            oz = EaseOutQuad(t, from.z, cz, d);
        }
        else
        {
            ox = oy = oz = 0.0f;
        }

        return new Vector3(ox, oy, oz);
    }

    /// <summary>
    /// Here t is elapsed time, b the start, c the change and d the duration; with b = 0, c = 10, d
    /// = 1 and t = 0.5 it returns 5.
    /// </summary>
    public static float Linear(float t, float b, float c, float d)
    {
        return c * t / d + b;
    }

    public static float EaseInQuad(float t, float b, float c, float d)
    {
        // The t /= d turns t into the 0..1 fraction before squaring; with b = 0, c = 10, d = 1 and
        // t = 0.5 it gives 10 * 0.25 = 2.5, a slow start.
        return c * (t /= d) * t + b;
	}

	public static float EaseOutQuad (float t, float b, float c, float d) {
		// With the same inputs, -10 * 0.5 * (0.5 - 2) = 7.5, a fast start that slows toward the
		// end; at t = d it gives b + c.
		return -c * (t /= d) * (t - 2) + b;
	}
}

[RequireComponent(typeof(RectTransform))]
public class TransitionMove : BaseTween
{
    private bool isRunning_;

    public Vector2 from;
    public Vector2 to;
    public bool runOnStart = true;
    public float duration = 1f;
    public float delay;
    public TweenType type;
    public EaseType easing;
    public bool oneTime = true;
    public bool ignoreTimeScale;

    private RectTransform rectTransform_;
    /// <summary>
    /// Time along the curve, from 0 to the duration; dir_ is -1 in reverse play, so t_ then counts
    /// down toward 0.
    /// </summary>
    private float t_;
    private int dir_ = 1;

    public UnityEvent completeAction;

    public TransitionParams[] transitionParams;

    private TransitionParams currentParam_;

    private float realTime;
    private float animationTime;

    void Awake()
    {
        rectTransform_ = GetComponent<RectTransform>();
        realTime = Time.realtimeSinceStartup;
    }

    // Use this for initialization
    void Start()
    {
        if (runOnStart)
        {
            currentParam_ = new TransitionParams();
            currentParam_.duration = duration;
            currentParam_.delay = delay;
            currentParam_.easing = easing;
            startTransition();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!isRunning_)
            return;

        // With ignoreTimeScale the step is real seconds since realTime, so the move still runs
        // while Time.timeScale is 0; otherwise it is the scaled frame delta.
        animationTime = ignoreTimeScale ? Time.realtimeSinceStartup - realTime : Time.deltaTime;
        // Refreshed on every running frame and when a run starts, so the first unscaled frame
        // advances by one frame's time.
        realTime = Time.realtimeSinceStartup;

        t_ += animationTime * dir_;

        rectTransform_.anchoredPosition = Easing.changeVector2(from, to, t_, currentParam_.duration, currentParam_.easing);

        // t_ can overshoot either end, so the position is snapped to the exact endpoint before the
        // type decides what happens next.
        if (dir_ == 1 && t_ >= currentParam_.duration || dir_ == -1 && t_ <= 0f)
        {
            rectTransform_.anchoredPosition = (dir_ == 1) ? to : from;
            switch (type)
            {
                case TweenType.Once:
                    isRunning_ = false;
                    if (completeAction != null)
                    {                        
                        completeAction.Invoke();
                        completeAction.RemoveAllListeners();
                    }
                    break;
                case TweenType.Loop:
                    // Loop jumps back to the start of the same direction; going forward, t_
                    // returns to 0 and the element to from.
                    t_ = (dir_ == 1) ? 0f : currentParam_.duration;
                    rectTransform_.anchoredPosition = (dir_ == 1) ? from : to;
                    completeAction.Invoke();
                    break;
                case TweenType.PingPong:
                    // PingPong leaves the element at the end it reached and flips dir_, so the
                    // following frames run the curve back the other way.
                    t_ = (dir_ == 1) ? currentParam_.duration : 0.0f;
                    dir_ *= -1;
                    completeAction.Invoke();
                    break;
            }
            if (oneTime)
                Destroy(this);
        }
    }

    /// <summary>
    /// Called by Invoke from startTransition; resetting realTime here keeps the waited delay out of
    /// the first unscaled step.
    /// </summary>
    void delayStart()
    {
        realTime = Time.realtimeSinceStartup;
        isRunning_ = true;
    }

    void startTransition()
    {
        if (currentParam_.delay <= 0f)
        {
            currentParam_.delay = 0f;
            realTime = Time.realtimeSinceStartup;
            isRunning_ = true;
            return;
        }

        Invoke("delayStart", currentParam_.delay);
    }

    public void playForward()
    {
        start(true);
    }

    public void playReverse()
    {
        start(false);
    }

    /// <summary>
    /// An index of -1, or one at or past the array length, falls back to the inspector duration,
    /// delay and easing. A valid index uses that array element itself, so startTransition may write
    /// 0 into its delay. Reverse play begins t_ at the duration.
    /// </summary>
    public void start(bool forward = true, int trIndex = -1)
    {
        if (trIndex == -1 || trIndex >= transitionParams.Length)
        {
            currentParam_ = new TransitionParams();
            currentParam_.duration = duration;
            currentParam_.delay = delay;
            currentParam_.easing = easing;
        }
        else
        {
            currentParam_ = transitionParams[trIndex];
        }
        t_ = forward ? 0f : currentParam_.duration;
        dir_ = forward ? 1 : -1;
        startTransition();
    }

    public void resetPositionToBegin()
    {
        rectTransform_.anchoredPosition = from;
    }

    public void resetPositionToEnd()
    {
        rectTransform_.anchoredPosition = to;
    }

}
