/*
 * Checkpoint action that stops camera movement and advances the hint. Half a second later it
 * enables matCollider and shows the UI.
 */
using UnityEngine;

public class TriggerForDoorMat : CheckPoint {

    [SerializeField]
    Collider matCollider;
    [SerializeField]
    GameObject UI;

    public override void PerformAction()
    {
        base.PerformAction();
        // Nothing in this class sets the flag back, so the camera stays stopped after this step.
        player_control.ShouldCameraMovementStop = true;
        Invoke("EnableUI", 0.5f);
        hintManager.UpdateHint();
        GA_Manager.LogDesignEvent("Tutorial:Level1:Step5:Start");

    }

    void EnableUI() {
        matCollider.enabled = true;
        UI.SetActive(true);
    }
}
