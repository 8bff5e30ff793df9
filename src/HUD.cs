/*
 * Keeps the on-screen controls object in one public field.
 */
using UnityEngine;

public class HUD : MonoBehaviour
{
    [Tooltip("The on-screen controls.")]
    public GameObject HUD_Items;
}
