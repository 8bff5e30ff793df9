/*
 * Checkpoint action that advances the hint and, after 1.5 s, enables the guard's WayPointMovement
 * and activates the next step object.
 */
using UnityEngine;

public class TriggerForGuardActivation : CheckPoint
{
    [SerializeField]
    GameObject nextObj;
    [SerializeField]
    WayPointMovement npc_Guard;
    public override void PerformAction()
    {
        base.PerformAction();
        hintManager.UpdateHint();

        GA_Manager.LogDesignEvent("Tutorial:Level1:Step3:Start");

        Invoke("AfterActionPerform", 1.5f);
    }

    void AfterActionPerform() {

        npc_Guard.enabled = true;
        nextObj.SetActive(true);
    }
}
