/*
 * Checks four managers one at a time. HintManager steps through its hint texts; SoundManager stays
 * silent while Constant.sound is off; Animation_Controller writes the animator's State integer and
 * its triggers; LowMemory answers the engine's low-memory event and is still alive after a scene
 * clear.
 */
using UnityEngine;
using Xunit;

public class ManagerTests : SceneTest
{
    [Fact]
    public void HintManagerShowsTheNextHintOnEachUpdate()
    {
        var text = Hints();
        // SceneTest set tutorialSteps to 0, so the first frame shows "hint 0".
        Engine.Step(0.02f);
        Assert.Equal("hint 0", text.text);

        // Each UpdateHint moves one step on: two calls give "hint 2" and leave tutorialSteps at 2.
        Object.FindObjectOfType<HintManager>().UpdateHint();
        Assert.Equal("hint 1", text.text);
        Object.FindObjectOfType<HintManager>().UpdateHint();
        Assert.Equal("hint 2", text.text);
        Assert.Equal(2, Constant.tutorialSteps);
    }

    [Fact]
    public void SoundManagerPlaysNothingWhileSoundIsOff()
    {
        GameObject sound = Build("Sound");
        AudioSource effects = Add<AudioSource>(sound), alarm = Add<AudioSource>(sound);
        AudioClip[] clips = { new AudioClip(), new AudioClip() };
        SoundManager manager = Add<SoundManager>(sound, "effectSource", effects, "alarmSource", alarm, "effectClips", clips);
        sound.SetActive(true);
        Constant.sound = false;
        manager.PlaySound(SoundManager.SoundEfect.CHECKPOINT);
        manager.startCCTVAlarm();
        // Constant.sound is static and SceneTest does not reset it, so it is turned back on before
        // the asserts. A failing assert would otherwise leave it off for later tests.
        Constant.sound = true;
        Assert.Empty(effects.played);
        Assert.Empty(alarm.played);

        manager.PlaySound(SoundManager.SoundEfect.CHECKPOINT);
        manager.startCCTVAlarm();
        // CHECKPOINT plays the second effect clip, effectClips[1], on the effect source.
        Assert.Equal(new[] { clips[1] }, effects.played);
        Assert.Single(alarm.played);
    }

    [Fact]
    public void AnimationControllerSetsTheStateAndFiresTriggers()
    {
        Animation_Controller animation = Player().GetComponent<Animation_Controller>();
        animation.ChangeAnimationState(ANIMATION_STATES.RUN);
        // RUN is written to the State integer as 2.
        Assert.Equal(2, animation.animatorController.GetInteger("State"));
        animation.SetTriggerOfAnimator("EnterPassword");
        Assert.True(animation.animatorController.GetBool("EnterPassword"));
    }

    [Fact]
    public void LowMemoryUnloadsUnusedAssetsAndSurvivesSceneLoads()
    {
        GameObject keeper = Build("Low memory");
        Add<LowMemory>(keeper);
        keeper.SetActive(true);
        Engine.Step(0.02f);
        // unloadCount is static and keeps counting across tests, so the check is against the value
        // before the event.
        int unloaded = Resources.unloadCount;
        Engine.LowMemory();
        Assert.Equal(unloaded + 1, Resources.unloadCount);

        // Engine.Clear stands in for a scene load; an object kept by DontDestroyOnLoad must still
        // test true afterwards.
        Engine.Clear();
        Assert.True(keeper);
        // Destroyed by hand, since the clear left it in the scene.
        Object.Destroy(keeper);
    }
}
