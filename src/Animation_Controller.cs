using UnityEngine;

/// <summary>
/// Animation controller.
/// This will the handle player animation as per current state.
/// </summary>
public class Animation_Controller : MonoBehaviour {

	public Animator animatorController;

	public ANIMATION_STATES Curr_State;

	/// <summary>
	/// Changes the state of the animation.
	/// </summary>
	/// <param name="newState">New state.</param>
	public void ChangeAnimationState(ANIMATION_STATES newState)
	{
        Curr_State = newState;
		// The animator's State integer gets the enum's numeric value, so renumbering
		// ANIMATION_STATES changes which state plays.
		animatorController.SetInteger ("State", (int)newState);
	}

    /// <summary>
    /// Sets the trigger of animator.
    /// </summary>
    /// <param name="triggerName">Trigger name.</param>
    public void SetTriggerOfAnimator(string triggerName) {
        animatorController.SetTrigger(triggerName);
    }
}
