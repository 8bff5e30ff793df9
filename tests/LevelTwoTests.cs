/*
 * Builds the Level 2 scene in Machine and runs the countdown two ways. The scene holds hints, the
 * player, a sound manager with "typing" and "checkpoint" effect clips, a game manager, the
 * beepers, the counter text, a guard, the seat where the player types, and the machine's
 * Level2CheckPoint wired to them. One test enters the password in time; the other lets the count
 * reach zero.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Level 2's password machine: a countdown that the player disarms by entering the password.</summary>
public class LevelTwoTests : SceneTest
{
    PlayerContoller player;
    AudioSource effects, alarm;
    GameObject red, green, counter, end, guard, machine;
    Text counterText;

    /// <summary>
    /// The count is in seconds: Machine(60) shows "58" after 2.1 s.
    /// </summary>
    void Machine(int count)
    {
        Hints();
        player = Player();
        GameObject sound = Build("Sound");
        effects = Add<AudioSource>(sound);
        alarm = Add<AudioSource>(sound);
        Add<SoundManager>(sound, "effectSource", effects, "alarmSource", alarm, "effectClips", new[] { new AudioClip { name = "typing" }, new AudioClip { name = "checkpoint" } });
        sound.SetActive(true);
        Build("Game").AddComponent<GameManager>().gameObject.SetActive(true);
        red = Build("Red beeper");
        red.SetActive(true);
        counter = Build("Counter");
        counterText = Add<Text>(counter);
        counter.SetActive(true);
        green = Build("Green beeper");
        // Green, end and guard are left inactive: the machine switches on green and end when
        // disarmed, and the guard when the alarm sounds.
        end = Build("End");
        guard = Build("Guard");
        // The guard starts at x = 10, so the alarm test can see it has moved to about 8 a second
        // later.
        guard.transform.position = new Vector3(10, 0, 0);
        Add<WayPointMovement>(guard);
        GameObject seat = Build("Seat");
        seat.transform.position = new Vector3(4, 0, 4);
        machine = Build("Machine");
        Add<Collider>(machine);
        Add<AudioSource>(machine);
        Add<Level2CheckPoint>(machine, "counterText", counterText, "GameRoomGuard", guard, "end_CheckPoint", end, "count", count,
            "PlayerPositionAtEnterPassword", seat.transform, "redBeeper", red, "greenBeeper", green, "counter", counter);
        machine.SetActive(true);
    }

    [Fact]
    public void EnteringThePasswordDisarmsTheMachine()
    {
        Machine(60);
        // 60 minus two whole seconds gives "58".
        Engine.Run(2.1f);
        Assert.Equal("58", counterText.text);
        // Entering the machine's trigger moves the player to the seat at once, before any time
        // passes.
        Enter(player, machine);
        Assert.Equal(new Vector3(4, 0, 4), player.transform.position);
        Engine.Run(1.1f);
        // The typing clip is the only effect played so far.
        Assert.Equal("typing", effects.played.Single().name);
        Assert.True(player.GetComponent<Animator>().GetBool(PLAYER_ANIMATION_TRIGGERS.EnterPassword.ToString()));
        // At 9.0 s in all (2.1 + 1.1 + 5.7) the machine is disarmed.
        Engine.Run(5.7f);
        Assert.True(green.activeSelf);
        // The red beeper is destroyed, not just hidden: a destroyed object tests false.
        Assert.False(red);
        Assert.False(counter.activeSelf);
        Assert.Equal("checkpoint", effects.played.Last().name);
        Assert.False(end.activeSelf);
        // The end checkpoint appears within a further 2 s.
        Engine.Run(2);
        Assert.True(end.activeSelf);

        // Sixty more seconds pass, well beyond the count, yet no alarm sounds and the guard stays
        // inactive.
        Engine.Run(60);
        Assert.Empty(alarm.played);
        Assert.False(guard.activeSelf);
    }

    [Fact]
    public void TheCountdownRunningOutSoundsTheAlarmAndSendsTheGuard()
    {
        Machine(2);
        // With a count of 2, the alarm has not sounded at 1.9 s but has sounded once by 2.1 s.
        Engine.Run(1.9f);
        Assert.Empty(alarm.played);
        Engine.Run(0.2f);
        Assert.Single(alarm.played);
        Assert.True(player.controller_3D.isAutoControled);
        Assert.True(guard.activeSelf);
        Assert.False(counter.activeSelf);
        // One second after the alarm the guard has moved from x = 10 into 7.5 to 8.5.
        Engine.Run(1);
        Assert.InRange(guard.transform.position.x, 7.5f, 8.5f);
    }
}
