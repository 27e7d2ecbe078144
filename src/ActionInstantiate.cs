/*
 * Clones Target on every run and ignores the passed object. An inactive clone is activated when
 * SetActiveIfNot is on, and with a Parent the clone either takes Parent's position and rotation or
 * becomes its child.
 */
using System;
using InteractionSystem.Actions;
using UnityEngine;

public class ActionInstantiate : InteractionSystem.Actions.Action {
	public GameObject Parent;
	public bool OnlySetTransform;
	public bool SetActiveIfNot = true;

	protected override void DoActionImpl(GameObject go) {
		InstantiateObject();
	}

	private void InstantiateObject() {
		GameObject obj = Instantiate(Target) as GameObject;

		if(!obj.activeSelf && SetActiveIfNot) {
			obj.SetActive(true);
		}

		if(!Parent) {
			return;
		}

		if(OnlySetTransform) {
			obj.transform.position = Parent.transform.position;
			obj.transform.rotation = Parent.transform.rotation;
		} else {
			Parent.AddChild(obj, true);
		}
	}
}
