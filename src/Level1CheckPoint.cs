/*
 * At the end of the first-level tutorial, turns the player toward the levelComplete object and
 * activates that object three seconds later.
 */
using UnityEngine;
public class Level1CheckPoint : CheckPoint {

    [SerializeField]
    GameObject levelComplete;

    Quaternion angleToLookDoorUnlockMachine;

    public override void PerformAction()
    {
        GA_Manager.LogDesignEvent("Tutorial:Level1:Step6:Start");

        base.PerformAction();
        angleToLookDoorUnlockMachine = Quaternion.LookRotation(levelComplete.transform.position - player_control.transform.position);
        // Only the yaw is kept, so the player turns to face the target without tilting up or down.
        angleToLookDoorUnlockMachine.eulerAngles = new Vector3(0, angleToLookDoorUnlockMachine.eulerAngles.y, 0);
        iTween.RotateTo(player_control.gameObject, angleToLookDoorUnlockMachine.eulerAngles, 0.1f);
        Invoke("completeLevel", 3);
        // The collider is switched off so this action runs only once.
        GetComponent<Collider>().enabled = false;
    }

void OnTriggerEnter(Collider collidingObj)
    {
        if (collidingObj.tag == Constant.TAG.PLAYER)
        {
            
        }
    }
    void completeLevel()
    {
        levelComplete.SetActive(true);
    }
}
