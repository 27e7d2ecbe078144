// Stand-in for the engine: physics, sound, animation, particles, renderers, the application and
// the player loop. It plays, animates, draws and opens nothing; it keeps what it was asked to do.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class PlayerLoop {
		// Advances time; then Awake once, Start once, FixedUpdate and Update on active objects'
		// scripts; then resumes the coroutines that are due.
		public static void Step(float deltaTime) {
			Time.time += deltaTime;
			var scripts = GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList();
			foreach(var s in scripts.Where(s => !s.awoken)) {
				s.awoken = true;
				s.Call("Awake");
			}
			foreach(var s in scripts.Where(s => !s.started)) {
				s.started = true;
				s.Call("Start");
			}
			scripts.ForEach(s => s.Call("FixedUpdate"));
			scripts.ForEach(s => s.Call("Update"));
			MonoBehaviour.ResumeCoroutines();
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public class UnityException : Exception {
		public UnityException(string message) : base(message) {
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class RangeAttribute : Attribute {
		public RangeAttribute(float min, float max) {
		}
	}

	public class SphereCollider : Component {
		public float radius = 0.5f;
	}

	public static class Physics {
		// The nearest sphere in front of the ray, within the distance, on a layer in the mask.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) {
			hitInfo = new RaycastHit { distance = float.MaxValue };
			var spheres = GameObject.all.Where(g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0).SelectMany(g => g.GetComponents<SphereCollider>());
			foreach(var s in spheres) {
				var m = ray.origin - s.transform.position;
				var b = Vector3.Dot(m, ray.direction);
				var disc = b * b - Vector3.Dot(m, m) + s.radius * s.radius;
				var t = -b - (float)Math.Sqrt(disc);
				if(disc >= 0 && t >= 0 && t <= maxDistance && t < hitInfo.distance) {
					hitInfo.distance = t;
					hitInfo.point = ray.origin + ray.direction * t;
					hitInfo.normal = (hitInfo.point - s.transform.position).normalized;
				}
			}
			return hitInfo.distance <= maxDistance;
		}
	}

	public class AudioClip : Object {
		public float length;
	}

	public class AnimationClip : Object {
		public float length;
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public AudioClip played;
		public float playedVolume;

		public void Play() {
			PlayOneShot(clip, 1);
		}

		public void PlayOneShot(AudioClip clip, float volumeScale) {
			played = clip;
			playedVolume = volumeScale;
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) {
			var go = new GameObject("One shot audio");
			go.transform.position = position;
			go.AddComponent<AudioSource>().clip = clip;
			go.audio.Play();
		}
	}

	public class Animator : Component {
		public string trigger, crossFadedTo;

		public void SetTrigger(string name) {
			trigger = name;
		}

		public void CrossFade(string stateName, float transitionDuration) {
			crossFadedTo = stateName;
		}
	}

	public class AnimationState {
		public AnimationClip clip;
	}

	public class Animation : Component {
		private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationClip clip;
		public AnimationClip played;

		public AnimationState this[string name] {
			get { return states[name]; }
		}

		public void AddClip(AnimationClip clip, string newName) {
			states[newName] = new AnimationState { clip = clip };
		}

		public void Play() {
			played = clip;
		}

		public void Play(string animation) {
			played = this[animation].clip;
		}
	}

	public class ParticleSystem : Component {
		public bool enableEmission = true;
		public float emissionRate;
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class LineRenderer : Renderer {
		private readonly Vector3[] positions = new Vector3[2];

		public void SetPosition(int index, Vector3 position) {
			positions[index] = position;
		}

		public Vector3 GetPosition(int index) {
			return positions[index];
		}
	}

	public class TrailRenderer : Renderer {
	}

	public static class Application {
		public static string openedURL;
		public static string loadedLevelName { get; private set; }

		public static string persistentDataPath {
			get { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "UnityEngineStandIn")).FullName; }
		}

		public static void OpenURL(string url) {
			openedURL = url;
		}

		public static void LoadLevel(string name) {
			loadedLevelName = name;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void DrawRay(Vector3 start, Vector3 dir, Color color) {
		}
	}

	public static class Gizmos {
		public static void DrawRay(Vector3 from, Vector3 direction) {
		}
	}
}
