/*
 * When the player first enters, shows a CCTV view camera, takes control away from the player and
 * advances the hint. Four seconds later, Continue advances the hint again, hides the camera and
 * this step, activates nextObj and gives control back.
 */
using UnityEngine;

public class TriggerForCCTV : MonoBehaviour {

    [SerializeField]
    GameObject nextObj;
    [SerializeField]
    GameObject currentObj;
    [SerializeField]
    GameObject camForCCTVView;

    public void OnTriggerEnter(Collider collidingObj)
    {
        if (collidingObj.tag == Constant.TAG.PLAYER)
        {
            GA_Manager.LogDesignEvent("Tutorial:Level1:Step4:Start");
            // Disabling the collider makes only the first entry count.
            GetComponent<Collider>().enabled = false;
            camForCCTVView.SetActive(true);
            FindObjectOfType<PlayerContoller>().controller_3D.isAutoControled = true;
            FindObjectOfType<HintManager>().UpdateHint();
            Invoke("Continue", 4f);
        }

    }

    public void Continue()
    {
        GA_Manager.LogDesignEvent("Tutorial:Level1:Step4:Completed");

        FindObjectOfType<HintManager>().UpdateHint();
        nextObj.SetActive(true);
        camForCCTVView.SetActive(false);
        currentObj.SetActive(false);
        FindObjectOfType<PlayerContoller>().controller_3D.isAutoControled = false;
    }

}
