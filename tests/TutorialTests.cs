/*
 * Each test builds one Level 1 tutorial trigger with Trigger<T>, sends the player into it, then
 * runs the clock. It then checks the analytics design events, Constant.tutorialSteps, whether the
 * player is under automatic control, and which objects were switched on or off. The constructor
 * adds the hints and the player before every test, after SceneTest has cleared the scene, the step
 * count and the events.
 */
using GameAnalyticsSDK;
using UnityEngine;
using Xunit;

/// <summary>The Level 1 tutorial's steps, each with the player and the hints in the scene.</summary>
public class TutorialTests : SceneTest
{
    readonly PlayerContoller player;

    public TutorialTests()
    {
        Hints();
        player = Player();
    }

    /// <summary>
    /// True while the game, not the player, drives the player's controller.
    /// </summary>
    bool Controlled => player.controller_3D.isAutoControled;

    /// <summary>A trigger with the component and its fields, active and past its Start.</summary>
    static GameObject Trigger<T>(params object[] fields) where T : Component
    {
        GameObject trigger = Build(typeof(T).Name);
        Add<Collider>(trigger);
        Add<T>(trigger, fields);
        trigger.SetActive(true);
        Engine.Step(0.02f);
        return trigger;
    }

    [Fact]
    public void TriggerForControlsEndsStepOneAndTakesTheControls()
    {
        // The hand is found by its tag, and the trigger hides its finger child.
        GameObject hand = Build("Hand", Constant.TAG.Level1TutorialHand);
        GameObject finger = Build("Finger", parent: hand.transform);
        finger.SetActive(true);
        hand.SetActive(true);
        GameObject next = Build("Next"), current = Build("Current");
        current.SetActive(true);
        // The trigger is active and past its first frame before the player enters it.
        Enter(player, Trigger<TriggerForControls>("currentCheckPoint", current, "nextCheckPoint", next));

        // Entering ends step 1 and starts step 2 in one contact, so the step count goes from 0 to
        // 1.
        Assert.Equal(new[] { "Tutorial:Level1:Step1:Completed", "Tutorial:Level1:Step2:Start" }, GameAnalytics.designEvents);
        Assert.Equal(1, Constant.tutorialSteps);
        Assert.True(Controlled);
        Assert.True(player.ShouldCameraMovementStop);
        Assert.False(finger.activeSelf);
        Assert.True(next.activeSelf);
        Assert.False(current.activeSelf);
    }

    [Fact]
    public void VisibilityTriggerSwapsObjectsAndFreesThePlayer()
    {
        // Sets up the state TriggerForControls leaves behind, automatic control and the camera
        // held, so the test can see VisibilityTrigger release both.
        player.controller_3D.isAutoControled = true;
        player.StopCameraTilt();
        GameObject next = Build("Next"), current = Build("Seen");
        // The trigger sits on the object it hides, so currentObj is the object itself; the swap
        // waits invokeTime, 2 s.
        Add<VisibilityTrigger>(current, "setPlayerFree", true, "currentObj", current, "nextObj", next, "invokeTime", 2f);
        current.SetActive(true);
        // Becoming visible starts the 2 s wait: nothing changes at 1.9 s.
        Engine.BecameVisible(current);
        Engine.Run(1.9f);
        Assert.False(next.activeSelf);
        // By 2.1 s the swap is done.
        Engine.Run(0.2f);

        Assert.True(next.activeSelf);
        Assert.False(current.activeSelf);
        Assert.False(Controlled);
        Assert.False(player.ShouldCameraMovementStop);
        Assert.Equal(new[] { "Tutorial:Level1:Step2:Completed" }, GameAnalytics.designEvents);
        Assert.Equal(1, Constant.tutorialSteps);
    }

    [Fact]
    public void TriggerForGuardActivationSetsTheGuardWalking()
    {
        GameObject point = Build("Way point");
        point.transform.position = new Vector3(10, 0, 0);
        GameObject guard = Build("Guard"), next = Build("Next");
        WayPointMovement walk = Add<WayPointMovement>(guard, "wayPoints", new[] { point.transform });
        // The guard's walk starts switched off; the trigger turns it on later.
        walk.enabled = false;
        guard.SetActive(true);
        Enter(player, Trigger<TriggerForGuardActivation>("nextObj", next, "npc_Guard", walk));
        Assert.Equal(new[] { "Tutorial:Level1:Step3:Start" }, GameAnalytics.designEvents);
        Assert.Equal(1, Constant.tutorialSteps);
        Assert.True(Controlled);
        // At 1.4 s the guard still is not walking and the next object is still hidden.
        Engine.Run(1.4f);
        Assert.False(walk.enabled);
        Assert.False(next.activeSelf);

        // By 2.5 s both have happened. The guard, starting at the origin, has gone about 2 of the
        // 10 units toward its way point.
        Engine.Run(1.1f);
        Assert.True(next.activeSelf);
        Assert.InRange(guard.transform.position.x, 1.5f, 2.5f);
    }

    [Fact]
    public void TriggerForCCTVShowsTheCameraForFourSeconds()
    {
        GameObject view = Build("CCTV view"), next = Build("Next");
        GameObject trigger = Trigger<TriggerForCCTV>("nextObj", next, "camForCCTVView", view);
        // currentObj is the trigger object itself, which exists only once Trigger<T> has returned,
        // so it is set afterwards.
        Engine.Set(trigger.GetComponent<TriggerForCCTV>(), "currentObj", trigger);
        Enter(player, trigger);
        // The CCTV view stays on for just under 4 s: it is still on at 3.9 s and gone by 4.1 s.
        Engine.Run(3.9f);
        Assert.True(view.activeSelf);
        Assert.True(Controlled);
        Engine.Run(0.2f);

        Assert.Equal(new[] { "Tutorial:Level1:Step4:Start", "Tutorial:Level1:Step4:Completed" }, GameAnalytics.designEvents);
        Assert.Equal(2, Constant.tutorialSteps);
        Assert.False(view.activeSelf);
        Assert.False(trigger.activeSelf);
        Assert.True(next.activeSelf);
        Assert.False(Controlled);
    }

    [Fact]
    public void TriggerForDoorMatShowsTheMatAfterHalfASecond()
    {
        GameObject ui = Build("Mat UI"), mat = Build("Mat");
        Collider matCollider = Add<Collider>(mat);
        // The mat's collider starts off; the trigger switches it on together with the mat UI.
        matCollider.enabled = false;
        Enter(player, Trigger<TriggerForDoorMat>("matCollider", matCollider, "UI", ui));
        Assert.Equal(new[] { "Tutorial:Level1:Step5:Start" }, GameAnalytics.designEvents);
        Assert.True(player.ShouldCameraMovementStop);
        Assert.True(Controlled);
        // At 0.4 s the UI is still hidden; by 0.6 s it shows and the collider is on.
        Engine.Run(0.4f);
        Assert.False(ui.activeSelf);

        Engine.Run(0.2f);
        Assert.True(matCollider.enabled);
        Assert.True(ui.activeSelf);
    }

    [Fact]
    public void Level1CheckPointTurnsThePlayerAndCompletesTheLevel()
    {
        GameObject complete = Build("Level complete");
        // The player stands at the origin. The target's height of 5 is ignored when turning, so
        // the player faces along (3, 0, 3), which normalises to (0.7071, 0, 0.7071).
        complete.transform.position = new Vector3(3, 5, 3);
        GameObject trigger = Trigger<Level1CheckPoint>("levelComplete", complete);
        Enter(player, trigger);
        Engine.Run(0.2f);
        // Forward turned by the player's world rotation is the way the player now faces.
        Vector3 facing = player.transform.rotation * Vector3.forward;
        Assert.Equal(new Vector3(0.7071f, 0, 0.7071f), facing);
        Assert.False(trigger.GetComponent<Collider>().enabled);
        // At 2.9 s in all the level-complete object is still hidden; by 3.1 s it shows.
        Engine.Run(2.7f);
        Assert.False(complete.activeSelf);

        Engine.Run(0.2f);
        Assert.True(complete.activeSelf);
        Assert.Equal(new[] { "Tutorial:Level1:Step6:Start" }, GameAnalytics.designEvents);
    }

    [Fact]
    public void UseSprayPlacesThePlayerThenShowsTheSelfieModule()
    {
        GameObject spot = Build("Spray spot"), selfie = Build("Selfie");
        // The spot faces 90 degrees about Y, and the player is expected to take on that turn and
        // position.
        spot.transform.position = new Vector3(2, 0, 4);
        spot.transform.eulerAngles = new Vector3(0, 90, 0);
        Enter(player, Trigger<UseSpray>("PlayerPositionAtSprayUse", spot.transform, "selfieModule", selfie));
        Engine.Run(0.2f);
        Assert.Equal(new Vector3(2, 0, 4), player.transform.position);
        // Within 0.2 s the player stands on the spot and faces the same way.
        Assert.Equal(90, player.transform.eulerAngles.y, 1);
        Assert.True(Controlled);
        // At 4.9 s the selfie module is still hidden; by 5.1 s it shows and the player is
        // released.
        Engine.Run(4.7f);
        Assert.False(selfie.activeSelf);

        Engine.Run(0.2f);
        Assert.True(selfie.activeSelf);
        Assert.False(Controlled);
        Assert.Equal(2, Constant.tutorialSteps);
    }

    [Fact]
    public void WatchCollectionShowsItsCameraThenPutsThePlayerBack()
    {
        // The HUD object is tagged HUD; its HUD_Items object is hidden while the watch camera
        // shows.
        GameObject items = Build("HUD items"), hud = Build("HUD", Constant.TAG.HUD);
        items.SetActive(true);
        Add<HUD>(hud, "HUD_Items", items);
        hud.SetActive(true);
        GameObject cam = Build("Watch cam"), place = Build("Watch place");
        place.transform.position = new Vector3(5, 0, 5);
        player.transform.position = new Vector3(1, 0, 1);
        Enter(player, Trigger<WatchCollection>("cam", cam, "PlayerNewPosition", place));
        // On entering, the player is moved to the new place and deactivated at once.
        Assert.Equal(new Vector3(5, 0, 5), player.transform.position);
        Assert.False(player.gameObject.activeSelf);
        // The camera shows until between 4.9 s and 5.1 s.
        Engine.Run(4.9f);
        Assert.True(cam.activeSelf);
        Assert.False(items.activeSelf);

        Engine.Run(0.2f);
        Assert.False(cam.activeSelf);
        Assert.True(items.activeSelf);
        Assert.True(player.gameObject.activeSelf);
        // The player returns to where it stood before entering, not to the watch place.
        Assert.Equal(new Vector3(1, 0, 1), player.transform.position);
    }
}
