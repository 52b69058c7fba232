/*
 * setTrigger fires the configured trigger name on the assigned Animator.
 */
using UnityEngine;

public class AnimatorSetTrigger : MonoBehaviour {
	public Animator animator;
	public string trigger;

	public void setTrigger () {
		animator.SetTrigger(trigger);
	}
}
