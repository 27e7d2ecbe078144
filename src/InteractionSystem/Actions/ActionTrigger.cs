/*
 * Fires the actions of the Trigger component on the Target, passing along the object this action
 * ran with, so actions chain into triggers.
 */
using System;
using InteractionSystem.Actions;
using InteractionSystem.Triggers;
using UnityEngine;

namespace InteractionSystem.Actions
{
    public class ActionTrigger : Action
    {

        public Trigger TheTrigger
        {
            get
            {
                return Target.GetComponent<Trigger>();
            }
        }

        protected override void DoActionImpl(GameObject go)
        {
            TheTrigger.TriggerActions(go);
        }
    }
}
