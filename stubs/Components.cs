// Stand-in for the Unity engine's built-in components and assets: Renderer, SpriteRenderer,
// Sprite, Camera, AudioSource, AudioClip and TextAsset. Nothing is drawn and nothing sounds.
using System;

namespace UnityEngine {
	public class Renderer : Component {
		public bool enabled = true;
		internal bool seen;

		internal virtual Vector3 spriteSize { get { return Vector3.zero; } }

		/// <summary>
		/// Centred on the object: the sprite's size times the absolute world scale.
		/// </summary>
		public Bounds bounds {
			get {
				Vector3 scale = transform.lossyScale;
				Vector3 size = spriteSize;
				return new Bounds(transform.position, new Vector3(size.x * Math.Abs(scale.x), size.y * Math.Abs(scale.y), 0));
			}
		}
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = Color.white;

		internal override Vector3 spriteSize {
			get { return sprite == null ? Vector3.zero : new Vector3(sprite.width, sprite.height, 0); }
		}
	}

	/// <summary>
	/// A picture's size in world units; no pixels are kept.
	/// </summary>
	public class Sprite : Object {
		internal float width, height;
	}

	public class TextAsset : Object {
		public string text;

		public override string ToString () {
			return text;
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		bool playing;

		public bool isPlaying { get { return playing; } }

		public void Play () { playing = true; }
		public void Pause () { playing = false; }
		public void Stop () { playing = false; }

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position, float volume) {
			Console.WriteLine("sound " + clip + " at " + position + ", volume " + volume);
		}
	}

	/// <summary>
	/// An orthographic view of the screen's 1280 x 720 pixels.
	/// </summary>
	public class Camera : Behaviour {
		public const float screenWidth = 1280, screenHeight = 720;
		public float orthographicSize = 5;

		public float aspect { get { return screenWidth / screenHeight; } }

		public static Camera main {
			get {
				foreach (GameObject o in GameObject.FindGameObjectsWithTag("MainCamera")) {
					Camera c = o.GetComponent<Camera>();
					if (c && c.enabled) return c;
				}
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint (Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / screenWidth * 2 - 1) * orthographicSize * aspect, c.y + (p.y / screenHeight * 2 - 1) * orthographicSize, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 p) {
			Vector3 c = transform.position;
			return new Vector3(((p.x - c.x) / (orthographicSize * aspect) + 1) / 2 * screenWidth, ((p.y - c.y) / orthographicSize + 1) / 2 * screenHeight, p.z - c.z);
		}
	}
}
