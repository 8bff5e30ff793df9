/*
 * Checkpoint action that places the player at the spray spot, turns them to its facing and
 * advances the hint. After five seconds it advances the hint again, shows the selfie module and
 * ends the checkpoint action through EndCheckPointAction.
 */
using UnityEngine;
using DarkArtsStudios.ScreenshotCreator;

public class UseSpray : CheckPoint
{

    [SerializeField]
    Transform PlayerPositionAtSprayUse;
    [SerializeField]
    GameObject selfieModule;

    public override void PerformAction()
    {
        base.PerformAction();
        hintManager.UpdateHint();
        player_control.transform.position = PlayerPositionAtSprayUse.position;
        // The position is set at once, while the rotation is tweened over 0.1 s.
        iTween.RotateTo(player_control.gameObject, PlayerPositionAtSprayUse.eulerAngles, 0.1f);
        Invoke("ShowSelfieModule", 5);

    }

    void ShowSelfieModule()
    {
        hintManager.UpdateHint();
        selfieModule.SetActive(true);
        player_control.EndCheckPointAction();

    }

}
