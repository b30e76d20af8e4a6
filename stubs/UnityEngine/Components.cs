// Stand-in for UnityEngine's cameras, animation, sound, rendering and GUI (no renderer or sound
// device here): they keep their state, and animation states play for their length over frames.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum QueueMode { CompleteOthers }
	public enum AudioRolloffMode { Logarithmic, Linear }

	public class Camera : Behaviour {
		public float fieldOfView = 60;
		// The active, enabled camera tagged MainCamera.
		public static Camera main {
			get {
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera")) {
					Camera c = go.GetComponent<Camera>();
					if (c && c.enabled) return c;
				}
				return null;
			}
		}
		/// <summary>
		/// The ray starts at the camera's position, whereas Unity's starts on the near clip plane.
		/// </summary>
		public Ray ViewportPointToRay(Vector3 p) {
			float h = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2), aspect = (float)Screen.width / Screen.height;
			return new Ray(transform.position, transform.TransformDirection(new Vector3((2 * p.x - 1) * h * aspect, (2 * p.y - 1) * h, 1)));
		}
		public Ray ScreenPointToRay(Vector3 p) {
			return ViewportPointToRay(new Vector3(p.x / Screen.width, p.y / Screen.height, 0));
		}
	}

	public class AnimationState {
		public float speed = 1;
		// Asset data the host declares: the clip's length, and the event it sends at its end.
		public float length = 1;
		internal string name, endEvent, endEventArg;
		internal float played;
	}

	public class Animation : Behaviour {
		internal List<AnimationState> states = new List<AnimationState>();
		internal AnimationState playing;
		List<AnimationState> queue = new List<AnimationState>();

		/// <summary>
		/// An unknown name adds a new state here, where Unity's indexer returns null.
		/// </summary>
		public AnimationState this[string name] {
			get {
				AnimationState s = states.Find(x => x.name == name);
				if (s == null) states.Add(s = new AnimationState { name = name });
				return s;
			}
		}
		public bool isPlaying { get { return playing != null; } }
		public void Play() { if (states.Count > 0) Play(states[0].name); }
		public void Play(string name) {
			queue.Clear();
			playing = this[name];
			playing.played = 0;
		}
		/// <summary>
		/// Switches at once with no blend, unlike Unity, which fades over 0.3 seconds by default.
		/// </summary>
		public void CrossFade(string name) { Play(name); }
		public void Stop() { queue.Clear(); playing = null; }
		public AnimationState PlayQueued(string name) { return PlayQueued(name, QueueMode.CompleteOthers); }
		public AnimationState PlayQueued(string name, QueueMode mode) {
			AnimationState s = this[name], copy = new AnimationState { name = s.name, length = s.length, speed = s.speed, endEvent = s.endEvent, endEventArg = s.endEventArg };
			if (playing == null) playing = copy;
			else queue.Add(copy);
			return copy;
		}
		internal void Step() {
			if (playing == null) return;
			playing.played += Time.deltaTime * Math.Abs(playing.speed);
			if (playing.played < playing.length) return;
			AnimationState done = playing;
			playing = null;
			if (queue.Count > 0) { playing = queue[0]; queue.RemoveAt(0); }
			if (done.endEvent != null) gameObject.SendMessage(done.endEvent, done.endEventArg, SendMessageOptions.DontRequireReceiver);
		}
	}

	public class Animator : Behaviour {
		internal Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
	}

	// Missing sound: a blank clip of a fixed length.
	public class AudioClip : Object {
		public float length = 1;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool playOnAwake = true, loop, isPlaying;
		public float volume = 1;
		public AudioRolloffMode rolloffMode;
		public void Play() { isPlaying = true; }
		/// <summary>
		/// The delay is ignored, while Unity starts the clip only after it.
		/// </summary>
		public void PlayDelayed(float delay) { isPlaying = true; }
		public void PlayOneShot(AudioClip clip) { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		// The clip plays from a new object at the point, which goes when the clip ends.
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) {
			GameObject go = new GameObject("One shot audio");
			go.transform.position = position;
			AudioSource source = go.AddComponent<AudioSource>();
			source.clip = clip;
			source.Play();
			Destroy(go, clip.length);
		}
	}

	public class Texture : Object { }
	// Missing art: a blank texture of a fixed size.
	public class Texture2D : Texture {
		public int width = 128, height = 128;
	}
	public class Sprite : Object { }
	public class GUISkin : Object { }
	public class Material : Object {
		public Color color = Color.white;
	}

	public class Renderer : Component {
		public Material material = new Material();
		/// <summary>
		/// Follows only whether the object is active, where Unity's means seen by some camera.
		/// </summary>
		public bool isVisible { get { return gameObject.activeInHierarchy; } }
	}
	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}

	public class TextMesh : Component {
		public string text = "";
		public Color color = Color.white;
	}

	public class GUITexture : Behaviour {
		public Rect pixelInset;
	}

	public class ParticleSystem : Component {
		/// <summary>
		/// Does nothing, where Unity starts emitting particles.
		/// </summary>
		public void Play() { }
	}

	// No renderer: nothing is drawn.
	public static class GUI {
		public static int depth;
		public static void DrawTexture(Rect position, Texture image) { }
	}
}
