/*
 * Plays a legacy Animation on the Target, either the clip named Key or the default clip when Key
 * is empty. The Target is activated first when ActivateIfInactive is on, and the reported duration
 * is that clip's length.
 */
using System;
using UnityEngine;
namespace InteractionSystem.Actions {
    public class ActionPlayAnimation : Action {
	
		public string Key;
		
		public bool ActivateIfInactive = true;

		public Animation Anim {
			get {
				return Target.GetComponent<Animation>();
			}
		}

		public AnimationClip Clip {
			get {
				return string.IsNullOrEmpty(Key) ? Anim.clip : Anim[Key].clip;
			}
		}
		
		protected override void DoActionImpl(GameObject go) {
			if(ActivateIfInactive) {
				Target.SetActive(true);
			}
			
			if(string.IsNullOrEmpty(Key)) {
				Anim.Play();
			} else {
				Anim.Play(Key);
			}
		}

		protected override float TimeToComplete {
			get {
				return Clip.length;
			}
		}
	}
}
