/*
 * Opens the url string through Application.OpenURL each time the action runs.
 */
using System;
using UnityEngine;
namespace InteractionSystem.Actions {
    public class ActionOpenURL : Action {
        public string url;

        protected override void DoActionImpl(GameObject go) {
            Application.OpenURL(url);
        }
    }
}
