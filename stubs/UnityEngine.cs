// Stand-in for the Unity engine (not rebuilt): only the members called; nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal static List<Object> all = new List<Object>();
		public string name;

		/// <summary>
		/// Returns every object ever created, since nothing is destroyed or deactivated here; Unity
		/// returns only active loaded objects.
		/// </summary>
		public static T[] FindObjectsOfType<T>() => all.OfType<T>().ToArray();

		internal void Call(string method) =>
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			all.Add(component);
			component.Call("Awake");
			return component;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.components.OfType<T>().FirstOrDefault();

		public T[] GetComponentsInChildren<T>() =>
			gameObject.components.OfType<T>().Concat(transform.children.SelectMany(c => c.GetComponentsInChildren<T>())).ToArray();
	}

	public class Transform : Component {
		internal List<Transform> children = new List<Transform>();
		public Vector3 localScale = new Vector3(1, 1, 1), eulerAngles;
		/// <summary>
		/// Only adds this transform to the new parent's children and has no getter; Unity also
		/// detaches it from the old parent and lets the parent be read.
		/// </summary>
		public Transform parent { set => value.children.Add(this); }

		public void Rotate(float x, float y, float z) =>
			eulerAngles = new Vector3(eulerAngles.x + x, eulerAngles.y + y, eulerAngles.z + z);
	}

	public class MonoBehaviour : Component {
		static List<Coroutine> running = new List<Coroutine>();

		public Coroutine StartCoroutine(IEnumerator routine) {
			Coroutine coroutine = new Coroutine { routine = routine };
			if (coroutine.Step())
				running.Add(coroutine);
			return coroutine;
		}

		// The host's call: plays one frame and says whether any coroutine still runs.
		public static bool PlayFrame(float deltaTime) {
			Time.deltaTime = deltaTime;
			foreach (MonoBehaviour behaviour in FindObjectsOfType<MonoBehaviour>())
				behaviour.Call("FixedUpdate");
			foreach (Coroutine coroutine in running.ToArray())
				if (!coroutine.Step())
					running.Remove(coroutine);
			return running.Count > 0;
		}
	}

	public class Coroutine {
		internal IEnumerator routine;
		bool done;

		// Waits while a yielded coroutine runs; anything else yielded resumes in the next frame.
		internal bool Step() {
			Coroutine inner = routine.Current as Coroutine;
			if (inner == null || inner.done)
				done = !routine.MoveNext();
			return !done;
		}
	}

	public class WaitForEndOfFrame { }

	public static class Time { public static float deltaTime; }

	public static class Application {
		public static string dataPath = AppContext.BaseDirectory.TrimEnd('/'), persistentDataPath = dataPath;
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
	}

	public static class Resources {
		// Reads Resources/path.* in the data folder; null where there is none.
		public static Object Load(string path, Type type) {
			string folder = Path.Combine(Application.dataPath, "Resources", Path.GetDirectoryName(path)), name = Path.GetFileName(path);
			string file = Directory.Exists(folder) ? Directory.GetFiles(folder, name + ".*").FirstOrDefault() : null;
			if (file == null)
				return null;
			return type == typeof(Sprite) ? new Sprite { name = name } : new TextAsset { name = name, text = File.ReadAllText(file) };
		}
	}

	public class WWW {
		public byte[] bytes;
		public string error;

		public WWW(string url) {
			try {
				// Fetches synchronously in the constructor, unlike Unity, whose WWW downloads in
				// the background.
				bytes = url.StartsWith("file:") ? File.ReadAllBytes(new Uri(url).LocalPath) : new HttpClient().GetByteArrayAsync(url).Result;
			} catch (Exception e) {
				error = e.GetBaseException().Message;
			}
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Color { public float r, g, b, a; }

	public class Sprite : Object { }

	public class TextAsset : Object { public string text; }

	// Keeps the file's bytes undecoded.
	public class Texture2D : Object {
		byte[] data;
		public Texture2D(int width, int height) { }
		/// <summary>
		/// Any non-empty bytes count as loaded, whereas Unity's LoadImage returns false for data it
		/// cannot decode.
		/// </summary>
		public bool LoadImage(byte[] bytes) => (data = bytes).Length > 0;
		public byte[] GetRawTextureData() => data;
	}

	public class Material {
		Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D>();
		public void SetTexture(string name, Texture2D texture) => textures[name] = texture;
		public Texture2D GetTexture(string name) => textures.GetValueOrDefault(name);
	}

	public class Renderer : Component { public Material material = new Material(); }

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color;
	}

	public class TextMesh : Component { public string text; }

	public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
}

namespace UnityEngine.UI { }
