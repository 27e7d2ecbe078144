/*
 * Gives the Target, or this object when none is set, a random angle on each selected axis, drawn
 * between that axis's min and max. The other axes keep their current values. isLocal picks local
 * or world Euler angles for both the read and the write.
 */
using InteractionSystem.Actions;
using UnityEngine;

public class ActionSetRandomRotation : Action {
    public bool setX;
    [Range(0f, 360f)]
    public float xMin;


    public bool setY;
    [Range(0f, 360f)]
    public float yMin;

    public bool setZ;
    [Range(0f, 360f)]
    public float zMin;

    /// <summary>
    /// On by default, so angles are relative to the parent unless this is cleared.
    /// </summary>
    public bool isLocal = true;

    [Range(0f, 360f)]
    public float xMax = 360f;
    [Range(0f, 360f)]
    public float yMax = 360f;
    [Range(0f, 360f)]
    public float zMax = 360f;

    protected override void DoActionImpl(GameObject go) {
        if(!Target) {
            Target = gameObject;
        }

        float x, y, z;
		
		var rot = isLocal ? Target.transform.localEulerAngles : Target.transform.eulerAngles;
		
        if(setX) {
            x = Random.Range(xMin, xMax);
        } else {
            x = rot.x;
        }

        if(setY) {
            y = Random.Range(yMin, yMax);
        } else {
            y = rot.y;
        }

        if(setZ) {
            z = Random.Range(zMin, zMax);
        } else {
            z = rot.z;
        }

        if(isLocal) {
            Target.transform.localEulerAngles = new Vector3(x, y, z);
        } else {
            Target.transform.eulerAngles = new Vector3(x, y, z);
        }
    }
}
