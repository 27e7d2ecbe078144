using InteractionSystem.Actions;
using UnityEngine;

namespace InteractionSystem.Triggers {
    public class Trigger : MonoBehaviour {
        /// <summary>
        /// Executes every action on this trigger's own object with the passed object.
        /// </summary>
        public void TriggerActions(GameObject go) {
            foreach (var action in gameObject.GetComponents<Action>()) {
                action.Execute(go);
            }
        }
    }
}
