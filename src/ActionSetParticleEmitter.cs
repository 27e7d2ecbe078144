/*
 * Turns emission on or off, following Active, for the particle system on the Target or, when
 * Recursive is on, for those on the Target and under it. A missing Target throws instead of doing
 * nothing.
 */
using System;
using InteractionSystem.Actions;
using UnityEngine;

public class ActionSetParticleEmitter : InteractionSystem.Actions.Action {
	
	public bool Active;
	public bool Recursive = true;
	
	protected override void DoActionImpl (GameObject go) {
		if (!Target) {
			throw new UnityException("ActionSetParticleEmitter requires a Target.");
		}
		
		// Recursive also covers the particle systems on active objects under the Target.
		if(!Recursive) {
			var pSystem = Target.GetComponent<ParticleSystem>();
			if(pSystem) {
				pSystem.enableEmission = Active;
			}
		} else {
			var pSystems = Target.GetComponentsInChildren<ParticleSystem>();
			
			foreach(var ps in pSystems) {
				ps.enableEmission = Active;
			}
		}
	}
}
