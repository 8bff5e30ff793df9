/*
 * Tests tween, rotation and tutorial-hand components by driving simulated time and checking
 * positions, scales and completion counts. Each test builds objects through the helpers, adds a
 * component with field name and value pairs, activates it, then calls Engine.Run and asserts on
 * the transform. Completions are counted in a shared field that xUnit resets per test because it
 * creates a new class instance for each one.
 */
using System;
using UnityEngine;
using Xunit;

public class TweenTests : SceneTest
{
    int completed;

    T Tween<T>(params object[] fields) where T : BaseTween
    {
        GameObject panel = Build("Panel");
        T tween = Add<T>(panel, fields);
        panel.SetActive(true);
        ((dynamic)tween).completeAction.AddListener(new UnityEngine.Events.UnityAction(() => completed++));
        return tween;
    }

    /// <summary>
    /// The cast throws unless the tween sits on a RectTransform.
    /// </summary>
    static float X(Component tween) => ((RectTransform)tween.transform).anchoredPosition.x;

    [Fact]
    public void TransitionMoveRunsOnceFromFromToTo()
    {
        var move = Tween<TransitionMove>("to", new Vector2(100, 0));
        Engine.Run(0.5f);
        // With to at 100, x is expected to be 50 after 0.5 s and 100 after 1.5 s in total.
        Assert.Equal(50, X(move), 0);
        Engine.Run(1);
        Assert.Equal(100, X(move));
        Assert.Equal(1, completed);
        // The check uses Unity's object truth test, so it passes once the component has been
        // destroyed.
        Assert.False(move);
    }

    [Fact]
    public void TransitionMovePingPongTurnsBackAtEachEnd()
    {
        var move = Tween<TransitionMove>("to", new Vector2(100, 0), "type", TweenType.PingPong, "oneTime", false);
        Engine.Run(1.1f);
        // After 1.1 s the tween has reached 100 and come back about 10, so x is near 90 with one
        // completion.
        Assert.InRange(X(move), 85, 95);
        Assert.Equal(1, completed);
        Engine.Run(1.1f);
        Assert.InRange(X(move), 15, 25);
        Assert.Equal(2, completed);
    }

    [Fact]
    public void TransitionMoveStartTakesThePresetAndTheDirection()
    {
        var preset = new TransitionParams { duration = 2, delay = 1, easing = EaseType.EaseInQuad };
        var move = Tween<TransitionMove>("to", new Vector2(100, 0), "runOnStart", false, "transitionParams", new[] { preset });
        move.start(true, 0);
        Engine.Run(1);
        // The 1 s delay leaves x at 0. One more second is half of the 2 s duration, and EaseInQuad
        // turns that into about 25.
        Assert.Equal(0, X(move));
        Engine.Run(1);
        Assert.InRange(X(move), 22, 28);

        move = Tween<TransitionMove>("from", new Vector2(0, 0), "to", new Vector2(100, 0), "runOnStart", false);
        move.playReverse();
        Engine.Run(0.5f);
        Assert.InRange(X(move), 45, 55);
        Engine.Run(0.6f);
        // Reversed from 100, x is about 50 after 0.5 s and back at 0 after 1.1 s.
        Assert.Equal(0, X(move));
    }

    [Fact]
    public void TransitionMoveUnscaledRunAdvancesOneFrameAfterItsDelay()
    {
        var move = Tween<TransitionMove>("to", new Vector2(100, 0), "delay", 2f, "ignoreTimeScale", true);
        Engine.Run(2.1f);
        // About 0.1 s of movement past the 2 s delay gives about 10, with no completion yet.
        Assert.InRange(X(move), 5, 15);
        Assert.Equal(0, completed);
    }

    [Fact]
    public void LoopPlayedInReverseEndsOncePerPass()
    {
        var move = Tween<TransitionMove>("to", new Vector2(100, 0), "type", TweenType.Loop, "oneTime", false, "runOnStart", false);
        var scale = Tween<TransitionScale>("to", Vector3.one, "type", TweenType.Loop, "oneTime", false, "runOnStart", false);
        move.playReverse();
        scale.playReverse();
        Engine.Run(2.5f);
        // In 2.5 s each looping tween finishes two passes, so there are 4 completions, and each
        // ends halfway through its third pass.
        Assert.Equal(4, completed);
        Assert.InRange(X(move), 45, 55);
        Assert.InRange(scale.transform.localScale.x, 0.45f, 0.55f);
    }

    [Fact]
    public void TransitionScaleRunsOnceFromFromToTo()
    {
        var scale = Tween<TransitionScale>("from", Vector3.one, "to", Vector3.one * 2);
        Engine.Run(0.5f);
        Assert.Equal(1.5, scale.transform.localScale.x, 2);
        Engine.Run(1);
        Assert.Equal(Vector3.one * 2, scale.transform.localScale);
        Assert.Equal(1, completed);
    }

    [Fact]
    public void EasingCurvesAtHalfTime()
    {
        Assert.Equal(50, Easing.changeValue(0, 100, 0.5f, 1, EaseType.Linear));
        // At t = 0.5 the quadratic curves give 0.5² × 100 = 25 easing in and 100 − 25 = 75 easing
        // out.
        Assert.Equal(25, Easing.changeValue(0, 100, 0.5f, 1, EaseType.EaseInQuad));
        Assert.Equal(75, Easing.changeValue(0, 100, 0.5f, 1, EaseType.EaseOutQuad));
    }

    [Fact]
    public void RotateTurnsAtItsSpeedAndTheFirstAidBagPulses()
    {
        GameObject spinner = Build("Spinner");
        Add<Rotate>(spinner, "Direction", Rotate.Directions.UP);
        GameObject bag = Build("Bag");
        Add<Rotate>(bag, "isFirstAidBag", true, "speed", 0f);
        spinner.SetActive(true);
        bag.SetActive(true);
        Engine.Run(0.2f);
        // 20 degrees after 0.2 s means 100 degrees per second.
        Assert.Equal(20, spinner.transform.localEulerAngles.y, 1);
        Engine.Run(0.3f);
        // The bag pulses even with speed 0: its scale is 1.25–1.3 at 0.5 s and near 1 again at 1
        // s.
        Assert.InRange(bag.transform.localScale.x, 1.25f, 1.3f);
        Engine.Run(0.5f);
        Assert.InRange(bag.transform.localScale.x, 1f, 1.05f);
    }

    [Fact]
    public void TutorialHandMovesInXWhilePausedAndScalePulses()
    {
        GameObject hand = Build("Hand");
        Add<TutorialHandMovement>(hand, "speed", 120f);
        GameObject ring = Build("Ring");
        Add<TutorialHandMovement>(ring, "movementType", MovementType.Scale, "speed", (float)Math.Sqrt(12));
        hand.SetActive(true);
        ring.SetActive(true);
        // With the time scale at 0, any movement must come from unscaled time. The finally block
        // restores it so later tests are not frozen.
        Time.timeScale = 0;
        try
        {
            Engine.Run(0.5f);
            Assert.InRange(hand.transform.localPosition.x, 56, 61);
            Engine.Run(0.75f);
            Assert.InRange(hand.transform.localPosition.x, 88, 94);
            Assert.InRange(ring.transform.localScale.x, 2.4f, 2.6f);
        }
        finally
        {
            Time.timeScale = 1;
        }
    }
}
