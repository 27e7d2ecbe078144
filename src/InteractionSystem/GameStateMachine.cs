using UnityEngine;

namespace InteractionSystem {
    public class GameStateMachine : MonoBehaviour {
        public string CurrentState;

        public void ChangeState(string key) {
            CurrentState = key;
        }
    }
}
