/*
 * Loops a tutorial hand animation forever from Start, either sliding it along local X or scaling
 * it, as movementType selects; other movement types leave it still.
 */
using UnityEngine;

public class TutorialHandMovement : MonoBehaviour {

    [SerializeField]
    MovementType movementType;
    [SerializeField]
    float speed = 2;
    [SerializeField]
    float ValueForMovementInX =120;
    [SerializeField]
    float ValueForScaleChange =3;
    // Use this for initialization
    void Start ()
    {
        if (movementType== MovementType.MoveInX)
        {
            // pingPong moves it back and forth. setIgnoreTimeScale keeps it moving while the time
            // scale is zero, and setSpeed makes speed, not the 1-second time, set the pace.
            LeanTween.moveLocalX(gameObject, transform.localPosition.x + ValueForMovementInX, 1f).setIgnoreTimeScale(true).setLoopType(LeanTweenType.pingPong).setSpeed(speed);
        }
        else if (movementType == MovementType.Scale)
        {
            LeanTween.scale(gameObject, Vector3.one*ValueForScaleChange, 1f).setIgnoreTimeScale(true).setLoopType(LeanTweenType.pingPong).setSpeed(speed);
        }
    }
}
