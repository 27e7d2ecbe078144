/*
 * Cross-fades the Target's Animator into the state named Key, using AnimTime as the normalized
 * transition length; the Animator is fetched on every run.
 */
using UnityEngine;

namespace InteractionSystem.Actions {
    public class ActionCrossFadeAnimation : Action {
        public string Key;
        public float AnimTime = 0.3f;

        public Animator Anim {
            get {
                return Target.GetComponent<Animator>();
            }
        }

        private void Start() {

        }

        protected override void DoActionImpl(GameObject go) {
            Anim.CrossFade(Key, AnimTime);
        }
    }
}
