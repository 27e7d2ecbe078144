/*
 * Each physics step casts a ray along the object's local up axis and uses the hit distance, or
 * Distance on a miss, as BeamLength. It then stretches the object's scale along axis, moves the
 * line renderer, edge object and trail to the beam's end, and scales particle emission by the
 * length. With UseRayCasts off, Start applies the preset BeamLength once and FixedUpdate returns
 * at once.
 */
using UnityEngine;

public class LaserBeam : MonoBehaviour {

	public float EmissionRate = 2f;
	public float Distance = 100f;
	
	public ParticleSystem[] AffectedSystems;
	
	public bool DisableEmission;
	
	public Vector3 axis = Vector3.up;
	
	public bool UseRayCasts = true;
	
	public LayerMask layerMask;
	
	public float BeamLength;
	
	public LineRenderer AffectedLine;
	public GameObject EdgeObject;
	public TrailRenderer Trail;
	
	public Vector3 lastHitSpot;
	
	public Ray ray { 
		get {
			return new Ray(transform.position, transform.up);
		}
	}
	
	void Start () {
		if(AffectedSystems == null || AffectedSystems.Length == 0)
			AffectedSystems = GetComponentsInChildren<ParticleSystem>();
		
		if(!UseRayCasts) {
			// Components along axis take BeamLength and the rest stay 1, so axis (0,1,0) with
			// BeamLength 5 gives scale (1,5,1).
			transform.localScale = Vector3.one-axis + axis*BeamLength;
			// Emission grows with length, so EmissionRate 2 and BeamLength 5 give 10 per second.
			foreach(ParticleSystem ps in AffectedSystems) 
				if(!DisableEmission)
					ps.emissionRate = EmissionRate*BeamLength;
		}
		
		if(AffectedLine) {
			AffectedLine.SetPosition(0, transform.position);
			AffectedLine.SetPosition(1, transform.position+transform.up*BeamLength);
		}
		
		if(EdgeObject) {
			EdgeObject.transform.position = transform.position+transform.up*BeamLength;
			EdgeObject.transform.forward = -transform.up;
		}
	}
	
	void FixedUpdate () {
		if(!UseRayCasts)
			return;
		RaycastHit hit;
		// Only colliders on layers in layerMask and within Distance can stop the beam.
		if(Physics.Raycast(ray, out hit, Distance, layerMask)) {
			lastHitSpot = hit.point;
			
			BeamLength = hit.distance;
			
			if(EdgeObject) {
				EdgeObject.transform.position = transform.position+transform.up*BeamLength;
				// On a hit the edge faces along the surface normal rather than back along the beam
				// as set in Start.
				EdgeObject.transform.forward = hit.normal;
				
				ParticleSystem[] ps = EdgeObject.GetComponentsInChildren<ParticleSystem>();
				
				foreach(ParticleSystem p in ps) {
					p.enableEmission = true;
				}
			}
			
			if(Trail) {
				Trail.renderer.enabled = true;
				Trail.transform.position = transform.position + transform.up*BeamLength;
				Trail.transform.forward = hit.normal;
			}
		}
		else {
			// A miss runs the beam to full Distance and switches off the edge particles and the
			// trail.
			BeamLength = Distance;
			
			if(EdgeObject) {
				ParticleSystem[] ps = EdgeObject.GetComponentsInChildren<ParticleSystem>();
				
				foreach(ParticleSystem p in ps) {
					p.enableEmission = false;
				}
			}
			
			if(Trail) {
				Trail.renderer.enabled = false;
			}
			
			
		}
		
		transform.localScale = Vector3.one-axis + axis*BeamLength;
		
		if(AffectedLine) {
			AffectedLine.SetPosition(0, transform.position);
			AffectedLine.SetPosition(1, transform.position+transform.up*BeamLength);
		}
		
		// In raycast mode emission is set every step whatever DisableEmission holds.
		foreach(ParticleSystem ps in AffectedSystems) 
			ps.emissionRate = EmissionRate*BeamLength;
		
		Debug.DrawRay(ray.origin, ray.direction * BeamLength, Color.red);
	}
	
	void OnDrawGizmos () {
		// Draws a unit-length ray in the editor showing which way the beam points.
		Gizmos.DrawRay(ray.origin, ray.direction);
	}
}
