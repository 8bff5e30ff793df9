/*
 * Tool that, when its action completes, shows a separate camera with the HUD items hidden for five
 * seconds. If PlayerNewPosition is set, the player is moved there for that time and returned
 * afterwards.
 */
using UnityEngine;

public class WatchCollection : Tool {
	[SerializeField]
	GameObject cam;
    [SerializeField]
    GameObject PlayerNewPosition;
    Vector3 resetPosition;
	public override void OnActionCompleted ()
	{
        if (PlayerNewPosition != null)
        {
            // The old position is saved only when a new position is given, and CamOff checks the
            // same field, so it restores the position only then.
            resetPosition = player.transform.position;
            player.transform.position = PlayerNewPosition.transform.position;
        }

        cam.SetActive (true);
		hud.HUD_Items.SetActive(false);
		ActionOnTap();
        Invoke("CamOff", 5);
	}

    void CamOff()
    {
        if (PlayerNewPosition != null)
        {
            player.transform.position = resetPosition;
        }

        player.SetActive(true);
        cam.SetActive (false);
		hud.HUD_Items.SetActive(true);
    }

}
