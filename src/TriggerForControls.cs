/*
 * Handles the first tutorial step. When the player enters, it advances the hint and swaps the
 * current checkpoint for the next one. It then puts the player under automatic control with camera
 * tilt stopped, logs the end of step 1 and the start of step 2, and hides the first child of the
 * tutorial hand.
 */
using UnityEngine;

public class TriggerForControls : MonoBehaviour {
    private HintManager hint;
    public GameObject currentCheckPoint;
    public GameObject nextCheckPoint;

    // Use this for initialization
    void Start ()
    {
        // Start needs an object tagged Hint that carries a HintManager component.
        hint = GameObject.FindGameObjectWithTag(Constant.TAG.HINT).GetComponent<HintManager>();
    }
    public virtual void OnTriggerEnter(Collider collidingObj)
    {
        if (collidingObj.tag == Constant.TAG.PLAYER)
        {
            hint.UpdateHint();
            if (nextCheckPoint)
            {
                nextCheckPoint.SetActive(true);
            }
            // Control stays automatic until a VisibilityTrigger with setPlayerFree resumes the
            // camera tilt and clears isAutoControled.
            collidingObj.GetComponent<PlayerContoller>().controller_3D.isAutoControled = true;
            collidingObj.GetComponent<PlayerContoller>().StopCameraTilt();
            if (currentCheckPoint)
            {
                currentCheckPoint.SetActive(false);
            }


            GA_Manager.LogDesignEvent("Tutorial:Level1:Step1:Completed");

            GA_Manager.LogDesignEvent("Tutorial:Level1:Step2:Start");
            if (GameObject.FindGameObjectWithTag(Constant.TAG.Level1TutorialHand).transform.GetChild(0))
            {
                GameObject.FindGameObjectWithTag(Constant.TAG.Level1TutorialHand).transform.GetChild(0).gameObject.SetActive(false);
            }
        }
       
    }
}
