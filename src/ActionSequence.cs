/*
 * Runs the actions on the Target, or on the Target's descendants, one at a time in ascending
 * Weight order. Before the next action it waits for the current one's duration unless that action
 * is instant, then for the fixed gap. The list is rebuilt from components on every read.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using InteractionSystem.Actions;
using UnityEngine;

public class ActionSequence : Action {
	public bool UseChildren;
	public float WaitTimeBetweenActions;

	private List<Action> actions {
		get {
			return UseChildren ? childActions : targetActions;
		}
	}

	private List<Action> targetActions {
		get {
			return Target.GetComponents<Action>().ToList();
		}
	}

	private List<Action> childActions {
		get {
			// Drops every action on this object's own GameObject, not just this one, so a sequence
			// placed under its Target never runs itself or its siblings.
			return Target.GetComponentsInChildren<Action>().Where(x=>x.gameObject != gameObject).ToList();
		}
	}
	
	private List<Action> weightedActions {
		get {
			return actions.OrderBy(w=>w.Weight).ToList();
		}
	}

	/// <summary>
	/// Adds up every action's duration and the gap waited after each. For example, 2 + 3 seconds
	/// with a gap of 1 gives 7.
	/// </summary>
	protected override float TimeToComplete {
		get {
			var list = actions;
			var time = list.Sum(w=>w.TotalTimeToComplete);
			time += list.Count*WaitTimeBetweenActions;
			return time;
		}
	}

	private void Start() {
		if(!UseChildren && Target == gameObject) {
			throw new UnityException("You're running an infinite loop sequence on " + gameObject.name);
		}
	}

	protected override void DoActionImpl(GameObject go) {
		StartCoroutine(DoActions(go));
	}
	
	private IEnumerator DoActions(GameObject go) {
		foreach (var action in weightedActions) {
			// Skips this sequence when it appears in its Target's own action list.
			if(action == this) continue;
			action.Execute(go);
			Debug.Log("Played a reaction! Waiting for: " + action.TotalTimeToComplete + " seconds");
			if(!action.IsInstant) {
				yield return new WaitForSeconds(action.TotalTimeToComplete);
			}
			if(WaitTimeBetweenActions > 0) {
				yield return new WaitForSeconds(WaitTimeBetweenActions);
			}
		}
		Debug.Log("Finished sequence! Total time: " + TotalTimeToComplete + " seconds");
	}
}
