/*
 * Applies Set, Increment, Multiply or PowerOf with Value to the integer variable Key on the
 * Target's InteractiveObject; IsGlobal points Target at the global instance in Awake.
 */
using InteractionSystem.Actions;
using UnityEngine;
using com.valmemex.interactionsystem;

public class ActionSetInteger : Action {
	public NumberSet SetType;
	public string Key;
	public int Value;
	public bool IsGlobal;

	private void Awake() {
		if(IsGlobal) {
			Target = InteractiveObject.GlobalInstance.gameObject;
		}
	}

	public InteractiveObject io {
		get {
			return Target.GetComponent<InteractiveObject>();
		}
	}
	
	public IntVar IntVal {
		get {
			return io.Vars.GetIntByKey(Key);
		}
    }
	
	protected override void DoActionImpl(GameObject go) {
		if(SetType == NumberSet.Set) IntVal.Value = Value;
		if(SetType == NumberSet.Increment) IntVal.Value = IntVal.Value + Value;
		if(SetType == NumberSet.Multiply) IntVal.Value = IntVal.Value * Value;
		// Pow works in floats, then truncates toward zero: base 3 with Value 2 gives 9, while
		// Value -1 gives 0.333, stored as 0.
		if(SetType == NumberSet.PowerOf) IntVal.Value = (int) Mathf.Pow(IntVal.Value, Value);	
	}
}
