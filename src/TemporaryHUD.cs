/*
 * Turns off a pop-up image object when DisableImage is called.
 */
using UnityEngine;

public class TemporaryHUD : MonoBehaviour
{
    [SerializeField]
    GameObject popUpImage;

    public void DisableImage()
    {
        popUpImage.SetActive(false);
    }
}
