/*
 * Plays Clip through an AudioSource on the Target, adding one if missing, or at this object's
 * position; its duration is the clip length, or zero without a clip.
 */
using InteractionSystem.Actions;
using UnityEngine;

public class ActionPlaySound : Action {
	public AudioClip Clip;
	public bool UseTarget;
	public float VolumeScale = 1;

	protected override float TimeToComplete {
		get {
			return Clip ? Clip.length : 0;
		}
	}

	protected override void DoActionImpl(GameObject go) {
		if(UseTarget) {
			if(!Target) {
				Target = gameObject;
			}

			if(!Target.audio) {
				Target.AddComponent<AudioSource>();
			}

			if(Clip) {
				Target.audio.PlayOneShot(Clip, VolumeScale);
			} else {
				Target.audio.Play();
			}
		} else {
			AudioSource.PlayClipAtPoint(Clip, transform.position);
		}
	}
}
