using System.Collections;
using UnityEngine;

namespace InteractionSystem.Actions {
    /// <summary>
    /// Base of every action: runs after Delay seconds, and a sequence waits TotalTimeToComplete for it.
    /// </summary>
    public abstract class Action : MonoBehaviour {
        public GameObject Target;
        public float Delay;
        public int Weight;
        // The object passed to the last Execute, for durations that depend on it.
        protected GameObject Passed;

        protected virtual float TimeToComplete {
            get {
                return 0;
            }
        }

        public float TotalTimeToComplete {
            get {
                return Delay + TimeToComplete;
            }
        }

        public bool IsInstant {
            get {
                return TotalTimeToComplete == 0;
            }
        }

        public void Execute(GameObject go) {
            Passed = go;
            if (Delay > 0) {
                StartCoroutine(ExecuteDelayed(go));
            } else {
                DoActionImpl(go);
            }
        }

        private IEnumerator ExecuteDelayed(GameObject go) {
            yield return new WaitForSeconds(Delay);
            DoActionImpl(go);
        }

        protected abstract void DoActionImpl(GameObject go);
    }
}
