/*
 * Runs a countdown from Awake and, if it reaches zero first, raises the CCTV alarm and sends a
 * guard to the player. When PerformAction runs, the player is placed at the password spot and a
 * timed chain follows: typing at 1 s, the countdown stops at 5.7 s, the beeper turns green at 6.7
 * s and the end checkpoint appears at 8.7 s. MachineDisabled is the only link between that chain
 * and the countdown loop.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Level2CheckPoint : CheckPoint
{
    [SerializeField]
    Text counterText;
    [SerializeField]
    GameObject GameRoomGuard;
    [SerializeField]
    GameObject end_CheckPoint;
    [SerializeField]
    int count = 60;
    bool MachineDisabled;

    [SerializeField]
    Transform PlayerPositionAtEnterPassword;

    public GameObject redBeeper;
    public GameObject greenBeeper;
    public GameObject counter;


    void Awake()
    {
        soundMgr = FindObjectOfType<SoundManager>();
        counterText.text = count.ToString();
        StartCoroutine(CounterManager());
    }

    IEnumerator CounterManager()
    {
        yield return new WaitForEndOfFrame();

        // Each pass takes one second (two half-second waits), so a count of 60 lasts about a
        // minute. The flag is read only at the top of the loop, so stopping can lag by up to one
        // second.
        while ((count > 0) && (!MachineDisabled))
        {
            yield return new WaitForSeconds(0.5f);
            redBeeper.SetActive(false);
            yield return new WaitForSeconds(0.5f);
            redBeeper.SetActive(true);
            count--;
            counterText.text = count.ToString();
        }

        // The loop ends either on timeout or after timerOff; only a timeout raises the alarm.
        if (!MachineDisabled)
        {
            GetComponent<AudioSource>().enabled = false;
            soundMgr.startCCTVAlarm();
            AlertGuard();
            counter.SetActive(false);
        }
    }

    void AlertGuard()
    {
        GameRoomGuard.SetActive(true);
        // The player is put under automatic control, and Distract sends the guard to where the
        // player stands at this moment.
        player_control.controller_3D.isAutoControled = true;
        GameRoomGuard.GetComponentInChildren<WayPointMovement>().Distract(player_control.transform.position);
    }



    public override void PerformAction()
    {
        hintManager.UpdateHint();
        base.PerformAction();

        GetComponent<Collider>().enabled = false;
        player_control.transform.position = PlayerPositionAtEnterPassword.position;
        player_control.transform.eulerAngles = PlayerPositionAtEnterPassword.eulerAngles;
        Invoke("StarEnteringPassword", 1);
    }

    void StarEnteringPassword()
    {
        // The typing sound plays only while the game is in the PLAY state; the rest of the chain
        // is scheduled either way.
        if (FindObjectOfType<GameManager>().state==GameManager.GAME_STATE.PLAY)
        {
            soundMgr.PlaySound(SoundManager.SoundEfect.TYPING);
        }
        Invoke("timerOff", 4.7f);
        Invoke("ChangeBeeper", 5.7f);
        player_control.GetComponent<Animation_Controller>().SetTriggerOfAnimator(PLAYER_ANIMATION_TRIGGERS.EnterPassword.ToString());
        Invoke("ShowLevelEndCheckPoint", 7.7f);
    }

    void ShowLevelEndCheckPoint()
    {
        GetComponent<AudioSource>().enabled = false;
        end_CheckPoint.SetActive(true);
    }

    void timerOff()
    {
        MachineDisabled = true;
    }

    void ChangeBeeper()
    {
        soundMgr.PlaySound(SoundManager.SoundEfect.CHECKPOINT);
        // The countdown display is hidden, and the red beeper is replaced by the green one.
        counter.SetActive(false);
        Destroy(redBeeper);
        greenBeeper.SetActive(true);
    }
}
