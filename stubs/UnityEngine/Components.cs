// Stand-in for Unity 4's built-in components and assets, not a rebuild of them: they keep what is set; nothing is
// drawn or heard.
using System.Collections.Generic;

namespace UnityEngine {
	public class Texture : Object {}
	public class AudioClip : Object {}

	public class Material : Object {
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Color color;
		public Texture mainTexture;

		public void SetColor(string propertyName, Color color) {
			colors[propertyName] = color;
		}

		public Color GetColor(string propertyName) {
			Color c;
			colors.TryGetValue(propertyName, out c);
			return c;
		}
	}

	public class Renderer : Behaviour {
		public Material material;
	}

	public class Collider : Behaviour {}

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	public class TextMesh : Component {
		public string text = "";
		public Color color;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;

		public void Play() {}
	}

	public enum ScaleMode { ScaleAndCrop }

	public static class GUI {
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) {}
	}

	public class AnimationEvent {
		public float time;
		public string functionName;
	}

	/// <summary>
	/// A clip may move its object through positions, local to the parent and spread evenly over its length, and
	/// fires its events by SendMessage.
	/// </summary>
	public class AnimationClip : Object {
		public float length;
		public Vector3[] positions = new Vector3[0];
		public AnimationEvent[] events = new AnimationEvent[0];
	}

	public class AnimationState {
		public float speed = 1;
	}

	/// <summary>
	/// Play starts the clip, or goes on from where Stop left it; a negative speed plays it backwards.
	/// </summary>
	public class Animation : Behaviour {
		public AnimationClip clip;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		bool playing;
		float time;

		public AnimationState this[string name] {
			get {
				if(!states.ContainsKey(name))
					states[name] = new AnimationState();
				return states[name];
			}
		}

		public void Play() {
			if(!playing && (time <= 0 || time >= clip.length))
				time = this[clip.name].speed < 0 ? clip.length : 0;
			playing = true;
		}

		public void Stop() {
			playing = false;
		}

		internal void Advance(float dt) {
			if(!playing)
				return;
			float from = time;
			time = System.Math.Clamp(time + dt * this[clip.name].speed, 0, clip.length);
			float t = time;
			int n = clip.positions.Length;
			if(n > 1){
				float u = t / clip.length * (n - 1);
				int k = System.Math.Min((int)u, n - 2);
				Vector3 p = Vector3.Lerp(clip.positions[k], clip.positions[k + 1], u - k);
				transform.position = (transform.parent != null ? transform.parent.position : Vector3.zero) + p;
			}
			if(t <= 0 || t >= clip.length){
				playing = false;
				time = 0;
			}
			foreach(AnimationEvent e in clip.events)
				if(e.time > from && e.time <= t)
					gameObject.SendMessage(e.functionName, SendMessageOptions.DontRequireReceiver);
		}
	}
}
