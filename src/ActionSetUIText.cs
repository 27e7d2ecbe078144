/*
 * Sets Text on the Target's Text component, which is found once in Awake.
 */
using InteractionSystem.Actions;
using UnityEngine;
using UnityEngine.UI;

public class ActionSetUIText : Action {
	
	private Text TextUI;
	
	public string Text;

	private void Awake() {
		TextUI = Target.GetComponent<Text>();
	}

	protected override void DoActionImpl(GameObject go) {
		TextUI.text = Text;
	}
}
