/*
 * Spins an object every physics step about one local axis picked by Direction, at speed degrees
 * per second; a first aid bag also gets an endless grow-and-shrink scale tween, started once in
 * Start.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
    public enum Directions
    {
        UP,
        DOWN,
        LEFT,
        RIGHT,
        FORWARD,
        BACK,
        ALL
    }

	public Directions Direction;

	public float speed = 100;

    public bool isFirstAidBag;

    /// <summary>
    /// The tween target is the starting local scale times this, so a scale of 1 grows to 1.3 and
    /// back.
    /// </summary>
    private float AnimationScale = 1.3f;
    private float AnimationSpeed = 0.5f;

    // Use this for initialization
    void Start ()
	{
        if(isFirstAidBag)
        {
            LeanTween.scale(gameObject, gameObject.transform.localScale * AnimationScale, AnimationSpeed).setLoopPingPong();
        }
	}

	void FixedUpdate ()
	{
		// Multiplying on the right turns about the object's own axes; in FixedUpdate deltaTime is
		// the fixed step, so speed 100 at 0.02 s gives 2 degrees per step.
		if (Direction == Directions.UP)
			this.transform.localRotation *= Quaternion.AngleAxis(speed * Time.deltaTime, Vector3.up);
		else if (Direction == Directions.DOWN)
			this.transform.localRotation *= Quaternion.AngleAxis(speed * Time.deltaTime, Vector3.down);
		else if (Direction == Directions.LEFT)
			this.transform.localRotation *= Quaternion.AngleAxis(speed * Time.deltaTime, Vector3.left);
		else if (Direction == Directions.RIGHT)
			this.transform.localRotation *= Quaternion.AngleAxis(speed * Time.deltaTime, Vector3.right);
		else if (Direction == Directions.FORWARD)
			this.transform.localRotation *= Quaternion.AngleAxis(speed * Time.deltaTime, Vector3.forward);
		else if (Direction == Directions.BACK)
			this.transform.localRotation *= Quaternion.AngleAxis(speed * Time.deltaTime, Vector3.back);
		else if (Direction == Directions.ALL)
			this.transform.localRotation *= Quaternion.AngleAxis(speed * Time.deltaTime, Vector3.one);
	}
}
