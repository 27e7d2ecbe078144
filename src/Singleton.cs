using UnityEngine;

/// <summary>
/// The scene's T when there is one, else a T on a new GameObject named after it.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {
	private static T instance;

	public static T Instance {
		get {
			if(!instance) {
				instance = FindObjectOfType(typeof(T)) as T;
			}
			if(!instance) {
				instance = new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return instance;
		}
	}
}
