/*
 * Stores the object the action ran with in io's GameObject variable named VarName, or leaves it
 * null when SetToNull is on.
 */
using System;
using InteractionSystem.Actions;
using UnityEngine;
using com.valmemex.interactionsystem;

public class ActionSetGameObjectVar : InteractionSystem.Actions.Action {
	public string VarName;
	public InteractiveObject io;
	public bool SetToNull;
	
	protected override void DoActionImpl(GameObject go) {
		var gv = io.Vars.GetGameObjectByKey(VarName);
		
		gv.Value = go;
		if (SetToNull) {
			gv.Value = null;
		}
	}
}
