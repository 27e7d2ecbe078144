/*
 * Switches a game state machine to the state named Key. If none is assigned, Awake looks for one
 * with FindInParents, first from the Target and then from this object. Awake throws when neither
 * search finds one, so a missing machine fails at load rather than on use.
 */
using UnityEngine;

namespace InteractionSystem.Actions {
    public class ActionChangeState : Action {
        public GameStateMachine stateMachine;
        public string Key;

        private void Awake() {
            if (!Target) {
                Target = gameObject;
            }

            if (!stateMachine) {
                stateMachine = Target.transform.FindInParents<GameStateMachine>();
            }

            if (!stateMachine) {
                stateMachine = transform.FindInParents<GameStateMachine>();
            }

            if (!stateMachine) {
                throw new UnityException("ChangeState Action on " + gameObject + " has no associated state machine. Please attach one.");
            }
        }

        protected override void DoActionImpl(GameObject go) {
            stateMachine.ChangeState(Key);
        }
    }
}
