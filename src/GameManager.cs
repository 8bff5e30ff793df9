/*
 * Holds a game state, play or pause, in a public field.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public enum GAME_STATE
    {
        PLAY,
        PAUSE
    }

    public GAME_STATE state;
}
