/*
 * Activates or deactivates the Target. switchState flips its activeSelf flag, which ignores parent
 * activity; otherwise the flag is set to state.
 */
using System;
using UnityEngine;
namespace InteractionSystem.Actions {
    public class ActionSetActiveGameObject : Action {
        public bool switchState;

        public bool state = true;

        protected override void DoActionImpl(GameObject go) {
            if(switchState) {
                Target.SetActive(!Target.activeSelf);
            } else {
                Target.SetActive(state);
            }
        }
    }
}
