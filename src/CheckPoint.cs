using UnityEngine;

/// <summary>
/// A point on the level where the player walks into an action. PlayerContoller calls PerformAction
/// when the player enters its trigger.
/// </summary>
public class CheckPoint : MonoBehaviour
{
    protected PlayerContoller player_control;
    protected HintManager hintManager;
    protected SoundManager soundMgr;

    void Start()
    {
        player_control = FindObjectOfType<PlayerContoller>();
        hintManager = FindObjectOfType<HintManager>();
        soundMgr = FindObjectOfType<SoundManager>();
    }

    /// <summary>
    /// Takes the player's controls for the checkpoint's action; PlayerContoller.EndCheckPointAction
    /// gives them back.
    /// </summary>
    public virtual void PerformAction()
    {
        player_control.controller_3D.isAutoControled = true;
    }
}
