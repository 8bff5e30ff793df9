// Stand-in for the LeanTween tweening library: moveLocalX and scale tweens, looping as told, run
// each frame by one hidden LeanTween object that survives scene loads, as the library's does.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { pingPong }

public class LTDescr
{
    internal GameObject target;
    internal Vector3 from, to;
    internal Action<Vector3> apply;
    internal float time, passed;
    bool ignoreTimeScale, loop, backwards;

    public LTDescr setIgnoreTimeScale(bool useUnscaledTime) { ignoreTimeScale = useUnscaledTime; return this; }

    /// <summary>Loops forever, back and forth.</summary>
    public LTDescr setLoopType(LeanTweenType loopType) { loop = true; return this; }

    public LTDescr setLoopPingPong() => setLoopType(LeanTweenType.pingPong);

    /// <summary>Units per second: the time becomes the distance over the speed.</summary>
    public LTDescr setSpeed(float speed) { time = (to - from).magnitude / speed; return this; }

    /// <summary>Moves on by one frame; false once a tween without loop has ended.</summary>
    internal bool Step()
    {
        passed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        if (passed >= time && !loop)
        {
            apply(to);
            return false;
        }
        if (passed >= time)
        {
            passed -= time;
            backwards = !backwards;
        }
        float ratio = backwards ? 1 - passed / time : passed / time;
        apply(from + (to - from) * ratio);
        return true;
    }
}

public class LeanTween : MonoBehaviour
{
    static readonly List<LTDescr> tweens = new List<LTDescr>();
    static LeanTween runner;

    public static LTDescr moveLocalX(GameObject gameObject, float to, float time) =>
        Add(gameObject, new Vector3(gameObject.transform.localPosition.x, 0, 0), new Vector3(to, 0, 0), time, value =>
        {
            Vector3 position = gameObject.transform.localPosition;
            position.x = value.x;
            gameObject.transform.localPosition = position;
        });

    public static LTDescr scale(GameObject gameObject, Vector3 to, float time) =>
        Add(gameObject, gameObject.transform.localScale, to, time, value => gameObject.transform.localScale = value);

    static LTDescr Add(GameObject target, Vector3 from, Vector3 to, float time, Action<Vector3> apply)
    {
        if (!runner)
        {
            GameObject host = new GameObject("~LeanTween");
            DontDestroyOnLoad(host);
            runner = host.AddComponent<LeanTween>();
        }
        LTDescr tween = new LTDescr { target = target, from = from, to = to, time = time, apply = apply };
        tweens.Add(tween);
        return tween;
    }

    void Update() => tweens.RemoveAll(tween => !tween.target || !tween.Step());
}
