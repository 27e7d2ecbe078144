using UnityEngine;

public static class Extensions {
	/// <summary>
	/// The first T on this transform's object or on a parent, up the chain, else null.
	/// </summary>
	public static T FindInParents<T>(this Transform transform) where T : Component {
		for(var t = transform; t; t = t.parent) {
			var found = t.GetComponent<T>();
			if(found) {
				return found;
			}
		}
		return null;
	}

	/// <summary>
	/// With resetTransform, the child takes the parent's pose.
	/// </summary>
	public static void AddChild(this GameObject parent, GameObject child, bool resetTransform) {
		child.transform.parent = parent.transform;
		if(resetTransform) {
			child.transform.localPosition = Vector3.zero;
			child.transform.localRotation = Quaternion.identity;
			child.transform.localScale = Vector3.one;
		}
	}
}
