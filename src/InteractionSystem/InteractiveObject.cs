using System;
using System.Collections.Generic;
using InteractionSystem.Triggers;
using UnityEngine;

namespace com.valmemex.interactionsystem {
    public enum NumberSet { Set, Increment, Multiply, PowerOf }

    [Serializable]
    public class Var<T> {
        public string Key;
        public T Value;
    }

    [Serializable]
    public class IntVar : Var<int> {
    }

    [Serializable]
    public class GameObjectVar : Var<GameObject> {
    }

    /// <summary>
    /// An interactive object's variables; asking for a key that is missing adds it.
    /// </summary>
    [Serializable]
    public class InteractiveVars {
        public List<IntVar> Ints = new List<IntVar>();
        public List<GameObjectVar> GameObjects = new List<GameObjectVar>();

        public IntVar GetIntByKey(string key) {
            return GetOrAdd<IntVar, int>(Ints, key);
        }

        public GameObjectVar GetGameObjectByKey(string key) {
            return GetOrAdd<GameObjectVar, GameObject>(GameObjects, key);
        }

        private static T GetOrAdd<T, TValue>(List<T> vars, string key) where T : Var<TValue>, new() {
            var v = vars.Find(x => x.Key == key);
            if (v == null) {
                v = new T { Key = key };
                vars.Add(v);
            }
            return v;
        }
    }

    public class TriggerObjectEvent : Trigger {
        public string EventName;
    }

    public class InteractiveObject : MonoBehaviour {
        private static InteractiveObject globalInstance;

        public InteractiveVars Vars = new InteractiveVars();

        public static InteractiveObject GlobalInstance {
            get {
                if (!globalInstance) {
                    globalInstance = new GameObject("GlobalInteractiveObject").AddComponent<InteractiveObject>();
                }
                return globalInstance;
            }
        }

        /// <summary>
        /// The owner: the first InteractiveObject on go or above it.
        /// </summary>
        public static InteractiveObject GetInteractiveObject(GameObject go) {
            return go.transform.FindInParents<InteractiveObject>();
        }

        /// <summary>
        /// Triggers the matching events below this object that it owns, so that an object inside
        /// another is not fired twice.
        /// </summary>
        public void FireEvent(string eventName, GameObject go) {
            foreach (var to in GetComponentsInChildren<TriggerObjectEvent>()) {
                if (to.EventName == eventName && GetInteractiveObject(to.gameObject) == this) {
                    to.TriggerActions(go);
                }
            }
        }
    }
}
