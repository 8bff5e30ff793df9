using UnityEngine;

/// <summary>
/// Something the player uses by walking into it; OnActionCompleted is the tool's action.
/// </summary>
public class Tool : MonoBehaviour
{
    protected GameObject player;
    protected HUD hud;

    void Start()
    {
        player = GameObject.FindGameObjectWithTag(Constant.TAG.PLAYER);
        hud = GameObject.FindGameObjectWithTag(Constant.TAG.HUD).GetComponent<HUD>();
    }

    void OnTriggerEnter(Collider collidingObj)
    {
        if (collidingObj.tag == Constant.TAG.PLAYER)
        {
            OnActionCompleted();
        }
    }

    public virtual void OnActionCompleted()
    {
    }

    /// <summary>
    /// Hides the player while the tool is in use.
    /// </summary>
    protected void ActionOnTap()
    {
        player.SetActive(false);
    }
}
