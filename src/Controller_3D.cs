using UnityEngine;

/// <summary>
/// The player's movement. While isAutoControled is set, the game drives the player and its
/// controls do nothing.
/// </summary>
public class Controller_3D : MonoBehaviour
{
    public bool isAutoControled;
}
