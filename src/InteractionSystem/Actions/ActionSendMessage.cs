/*
 * Calls MethodName on the Target's scripts through SendMessage, passing 0f as the argument.
 */
using System;
using UnityEngine;
namespace InteractionSystem.Actions {
    public class ActionSendMessage : Action {
	
		public string MethodName;
		public object Value;
		public SendMessageOptions Options;
		
		protected override void DoActionImpl(GameObject go) {
			Target.SendMessage(MethodName, 0f);
		}
	}
}
