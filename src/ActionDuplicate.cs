/*
 * Clones a target object and copies the position, rotation and scale of a value transform onto the
 * clone, optionally parenting it there. The value transform is looked up by ValueTag in Awake, and
 * again on each run while it is still unset.
 */
using InteractionSystem.Actions;
using UnityEngine;
using com.valmemex.interactionsystem;

public class ActionDuplicate : Action {
	public string TargetTag;
	public Transform Value;
	public string ValueTag;
	public bool SetParent;
	public bool LookForOwner;

	public bool SetPosition = true;
	public bool SetRotation = true;
	public bool SetScale = true;

	private void Awake() {
		if(!Value && !string.IsNullOrEmpty(ValueTag)) {
			Value = GameObject.FindGameObjectWithTag(ValueTag).transform;
		}
	}

	protected override void DoActionImpl(GameObject go) {
		if(!Target && !string.IsNullOrEmpty(TargetTag)) {
			Target = GameObject.FindGameObjectWithTag(TargetTag);
		}

		// A set or tag-found Target wins; otherwise the object the action ran with is cloned.
		var targetItem = Target ? Target : go;

		if(LookForOwner) {
			var io = InteractiveObject.GetInteractiveObject(targetItem);
			if(io) {
				targetItem = io.gameObject;
			}
		}

		// Only the clone is moved; the source object stays where it was.
		targetItem = Instantiate(targetItem) as GameObject;

		if(!Value && !string.IsNullOrEmpty(ValueTag)) {
			Value = GameObject.FindGameObjectWithTag(ValueTag).transform;
		}

		if(SetPosition)
			targetItem.transform.position = Value.position;

		if(SetRotation)
			targetItem.transform.rotation = Value.rotation;

		if(SetScale)
			targetItem.transform.localScale = Value.localScale;

		if(SetParent)
			targetItem.transform.parent = Value;
    }
}
