/*
 * Copies position, rotation and scale from a value transform onto a target object and can reparent
 * it under that transform. The target is Target, one found by TargetTag, or the passed object,
 * raised to its owning interactive object when LookForOwner is set.
 */
using InteractionSystem.Actions;
using UnityEngine;
using com.valmemex.interactionsystem;

public class ActionSetTransform : Action {
	public string TargetTag;
	public Transform Value;
	public string ValueTag;
	public bool SetParent;
	public bool LookForOwner;
    public Transform TranslateRelative;

    public bool SetPosition = true;
	public bool SetRotation = true;
	public bool SetScale = true;

    /// <summary>
    /// Shifts rather than places: with Value at (5,0,0) and TranslateRelative at (2,0,0), the
    /// target moves by (3,0,0) from wherever it is.
    /// </summary>
    public Vector3 TranslationDist {
        get {
            return Value.position - TranslateRelative.position;
        }
    }

	private void Awake() {
		if(!Value && !string.IsNullOrEmpty(ValueTag)) {
			Value = GameObject.FindGameObjectWithTag(ValueTag).transform;
		}
	}

	protected override void DoActionImpl(GameObject go) {
		if(!Target && !string.IsNullOrEmpty(TargetTag)) {
			Target = GameObject.FindGameObjectWithTag(TargetTag);
		}

		var targetItem = Target ? Target : go;
		
		if(LookForOwner) {
			var io = InteractiveObject.GetInteractiveObject(targetItem);
			if(io) {
				targetItem = io.gameObject;
			}
		}
		
		if(!Value && !string.IsNullOrEmpty(ValueTag)) {
			Value = GameObject.FindGameObjectWithTag(ValueTag).transform;
		}

		if(SetPosition)
			targetItem.transform.position = Value.position;
		else if(TranslateRelative)
		    targetItem.transform.position += TranslationDist;

		if(SetRotation)
			targetItem.transform.rotation = Value.rotation;

		if(SetScale)
			targetItem.transform.localScale = Value.localScale;

		if(SetParent)
			targetItem.transform.parent = Value;
    }
}
