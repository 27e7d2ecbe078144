using UnityEngine;
using System.Collections;
using InteractionSystem.Actions;
using com.valmemex.interactionsystem;

public class ActionFireEventLocal : Action {
	public bool Self;
	public bool AllInChildren;
	public bool Global;
	public string EventName = "switch";
	
	
	/// <summary>
	/// The interactive objects under the target fire one after another, Delay apart, so five of
	/// them with a Delay of 0.2 take 1 second.
	/// </summary>
	protected override float TimeToComplete {
		get {
			var targetItem = Passed && !Target ? Passed : Target;
			return AllInChildren && targetItem ? targetItem.GetComponentsInChildren<InteractiveObject>().Length*Delay : 0;
		}
	}
	
	private void Awake() {
		// Look for owner if on self and we don't have a target
		if(Self && !Target) {
			var io = transform.FindInParents<InteractiveObject>();
			Target = io ? io.gameObject : null;
		}
	}
	
	protected override void DoActionImpl (GameObject go) {
		// A set Target takes precedence over the passed object; with neither, nothing fires.
		var targetItem = go && !Target ? go : Target;
		if (!targetItem) {
			return;
		}
		
		// Global goes to the shared instance, AllInChildren fans out over children, and otherwise
		// local TriggerObjectEvents win.
		if(Global) {
			InteractiveObject.GlobalInstance.FireEvent(EventName, targetItem);
		} else if(AllInChildren) {
			var ios = targetItem.GetComponentsInChildren<InteractiveObject>();
			StartCoroutine(FireEvents(ios, EventName, targetItem, Delay));
		} else {
			var tos = targetItem.GetComponents<TriggerObjectEvent>();
			if(tos != null && tos.Length > 0) {
				foreach(var to in tos) {
					if(to.EventName == EventName) {
						to.TriggerActions(null);
					}
				}
			} else {
				var io = InteractiveObject.GetInteractiveObject(targetItem);
				if(io) {
					io.FireEvent(EventName, targetItem);
				}
			}
		}
	}
	
	private IEnumerator FireEvents(InteractiveObject[] ios, string eventName, GameObject go, float delay) {
		foreach(var io in ios) {
			io.FireEvent(eventName, go);
			// A delay of zero fires every event in the same frame.
			if(delay > 0) {
				yield return new WaitForSeconds(delay);
			}
		}
	}
}
