/*
 * Fires the trigger parameter trigName on TheAnimator; does nothing when no animator is assigned.
 */
using InteractionSystem.Actions;
using UnityEngine;

public class ActionSetAnimationVariable : Action {
	public Animator TheAnimator;
	public string trigName;
	
	protected override void DoActionImpl(GameObject go) {
		if(!TheAnimator) {
			return;
		}
		
		TheAnimator.SetTrigger(trigName);
	}
}
