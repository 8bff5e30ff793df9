/*
 * When this object's renderer becomes visible to a camera, waits invokeTime seconds and then swaps
 * currentObj for nextObj. With setPlayerFree, it also logs the end of tutorial step 2, resumes
 * camera tilt, gives control back to the player and advances the hint.
 */
using UnityEngine;

public class VisibilityTrigger : MonoBehaviour {

    [SerializeField]
    bool setPlayerFree;
    [SerializeField]
    GameObject currentObj;
    [SerializeField]
    GameObject nextObj;
    [SerializeField]
    float invokeTime;
    private void OnBecameVisible()
    {
       // OnBecameVisible fires again each time the renderer comes back into view, so doAction can
       // be scheduled more than once.
       Invoke("doAction",invokeTime);
    }

    void doAction()
    {
        if (nextObj!=null)
            nextObj.SetActive(true);
        if (currentObj!=null)
            currentObj.SetActive(false);
        if (setPlayerFree)
        {
            GA_Manager.LogDesignEvent("Tutorial:Level1:Step2:Completed");

            FindObjectOfType<PlayerContoller>().ResumeCameraTile();
            FindObjectOfType<PlayerContoller>().controller_3D.isAutoControled = false;
            FindObjectOfType<HintManager>().UpdateHint();
        }
    }
}
