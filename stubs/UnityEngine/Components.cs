// Stand-in for the Unity engine, which can't run here: sound, particles, animator, sprites, box
// colliders and the UI's Image and Text. Nothing is drawn or heard: they hold the state that a
// screen or speaker would show.
using System.Collections.Generic;

namespace UnityEngine {

	public class AudioClip : Object {
		public float length = 1;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake = true;
		bool playing;
		float until;

		public bool isPlaying { get { return playing && (loop || Time.time < until); } }

		void Awake() {
			if (playOnAwake) Play();
		}

		public void Play() {
			playing = true;
			until = Time.time + (clip == null ? 0 : clip.length);
		}

		public void Stop() { playing = false; }

		public void PlayOneShot(AudioClip clip) {
			playing = true;
			until = System.Math.Max(until, Time.time + clip.length);
		}
	}

	public class ParticleSystem : Component {
		public float duration = 1;
		float until = -1;
		public bool isPlaying { get { return Time.time < until; } }
		public void Play() { until = Time.time + duration; }
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	/// <summary>A box of size about the object's position, scaled by its lossyScale.</summary>
	public class Collider : Component {
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Overlaps(Collider other) {
			Vector3 a = transform.position, b = other.transform.position;
			Vector3 ea = Vector3.Scale(size, transform.lossyScale), eb = Vector3.Scale(other.size, other.transform.lossyScale);
			return System.Math.Abs(a.x - b.x) * 2 < System.Math.Abs(ea.x) + System.Math.Abs(eb.x)
				&& System.Math.Abs(a.y - b.y) * 2 < System.Math.Abs(ea.y) + System.Math.Abs(eb.y)
				&& System.Math.Abs(a.z - b.z) * 2 < System.Math.Abs(ea.z) + System.Math.Abs(eb.z);
		}
	}
}

namespace UnityEngine.UI {

	public class Image : Behaviour {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
		public float fillAmount = 1;
		public RectTransform rectTransform { get { return transform as RectTransform; } }
	}

	public class Text : Behaviour {
		public string text = "";
	}
}
