// Stand-in for the Unity engine's static services: Application, Input, Time and Resources.
// Input reads what the host set for the coming frames; Resources reads the folder Resources/.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public enum NetworkReachability {
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public enum KeyCode {
		Space,
		RightShift
	}

	public static class Application {
		public static int loadedLevel;
		public static string loadedLevelName;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel (string name) {
			Host.pendingLoad = name;
		}

		public static void OpenURL (string url) {
			Console.WriteLine("open URL " + url);
		}
	}

	public struct Touch {
		public Vector2 position;
	}

	public static class Input {
		public static int touchCount { get { return Host.touch.HasValue ? 1 : 0; } }

		public static Touch GetTouch (int index) {
			return new Touch { position = Host.touch.Value };
		}

		public static bool GetKey (string name) {
			return Host.keys.Contains(name);
		}

		public static bool GetKeyDown (KeyCode key) {
			return Host.keys.Contains(key.ToString()) && !Host.keysLastFrame.Contains(key.ToString());
		}

		public static bool GetMouseButton (int button) {
			return button == 0 && Host.mouse.HasValue;
		}

		public static bool GetMouseButtonDown (int button) {
			return GetMouseButton(button) && !Host.mouseLastFrame;
		}

		public static Vector3 mousePosition { get { return Host.mouse ?? Vector3.zero; } }
	}

	public static class Time {
		public static float deltaTime = 1f / 60;
	}

	public static class Resources {
		/// <summary>
		/// path.txt gives a TextAsset; a path.png image is cut left to right into square cells as
		/// tall as the image, one Sprite each, 32 pixels to a world unit.
		/// </summary>
		public static T[] LoadAll<T> (string path) where T : Object {
			string file = Path.Combine(Host.resources, path);
			if (typeof(T) == typeof(Sprite)) {
				if (!File.Exists(file + ".png")) return new T[0];
				byte[] png = File.ReadAllBytes(file + ".png");
				int width = png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19];
				int height = png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23];
				return Enumerable.Range(0, width / height).Select(i => new Sprite { name = Path.GetFileName(path) + "_" + i, width = height / 32f, height = height / 32f } as T).ToArray();
			}
			if (!Directory.Exists(file)) return new T[0];
			return Directory.GetFiles(file, "*.txt").OrderBy(f => f, StringComparer.Ordinal)
				.Select(f => new TextAsset { name = Path.GetFileNameWithoutExtension(f), text = File.ReadAllText(f) } as T).ToArray();
		}

		public static T Load<T> (string path) where T : Object {
			if (typeof(T) == typeof(TextAsset))
				return File.Exists(Path.Combine(Host.resources, path + ".txt")) ? new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(Path.Combine(Host.resources, path + ".txt")) } as T : null;
			return LoadAll<T>(path).FirstOrDefault();
		}
	}
}
