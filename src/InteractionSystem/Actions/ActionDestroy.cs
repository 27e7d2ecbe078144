/*
 * Destroys the Target, or the object the action ran with when no Target is set.
 */
using UnityEngine;

namespace InteractionSystem.Actions {
    public class ActionDestroy : Action {
        protected override void DoActionImpl(GameObject go) {
            var targetItem = Target ? Target : go;
            Destroy(targetItem);
        }
    }
}
