// Stand-in for the Unity engine, not rebuilt: only the members that the scripts call, holding what they set.
// Nothing is drawn; Invoke runs on the stand-in's own clock, which LetTimePass moves on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo ("Tests")]

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// one scene: nothing is unloaded
		public static void DontDestroyOnLoad (Object target) { }
	}

	public class GameObject : Object
	{
		static List<GameObject> all = new List<GameObject> ();
		List<Component> components = new List<Component> ();
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name)
		{
			this.name = name;
			all.Add (this);
			AddComponent<Transform> ();
		}

		// the newest active object of that name
		public static GameObject Find (string name) => all.FindLast (g => g.name == name && g.activeSelf);

		/// <summary>
		/// Unity's AddComponent on an active object sends Awake and OnEnable at once; this stub
		/// sends nothing, so callers send them.
		/// </summary>
		public T AddComponent<T> () where T : Component, new ()
		{
			T c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		/// <summary>
		/// Unity's SetActive also sends OnEnable or OnDisable to the object's scripts; this stub
		/// only sets the flag.
		/// </summary>
		public void SetActive (bool value) => activeSelf = value;

		public void SendMessage (string methodName)
		{
			bool received = false;
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToList ())
				received |= script.Call (methodName);
			if (!received)
				Debug.Log ("SendMessage " + methodName + " has no receiver on " + name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.GetComponent<Transform> ();
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Transform : Component { }

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		static long now;
		static PriorityQueue<(MonoBehaviour script, string methodName), long> invoked = new PriorityQueue<(MonoBehaviour, string), long> ();

		internal bool Call (string methodName)
		{
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			method?.Invoke (this, null);
			return method != null;
		}

		/// <summary>
		/// Unity's Invoke runs on game time as frames pass; here the call waits, rounded to
		/// milliseconds, until LetTimePass reaches it.
		/// </summary>
		public void Invoke (string methodName, float time) => invoked.Enqueue ((this, methodName), now + (long) Math.Round (time * 1000));

		// The engine's clock: lets that many seconds pass, running each invoked call as it falls due.
		public static void LetTimePass (float seconds)
		{
			long end = now + (long) Math.Round (seconds * 1000);
			while (invoked.TryPeek (out var call, out long due) && due <= end) {
				invoked.Dequeue ();
				now = due;
				call.script.Call (call.methodName);
			}
			now = end;
		}

		// runs the routine to its end; a yielded WWW has finished
		public void StartCoroutine (IEnumerator routine)
		{
			// Unlike Unity, which resumes the routine over later frames.
			while (routine.MoveNext ()) { }
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Unity's PlayerPrefs persist between runs and also hold floats and strings; these are in
		/// memory only.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key, int defaultValue = 0) => ints.GetValueOrDefault (key, defaultValue);
		public static void SetInt (string key, int value) => ints[key] = value;
		public static void DeleteAll () => ints.Clear ();
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}

	public enum LightShadows { None, Hard, Soft }

	public class Light : Behaviour
	{
		public LightShadows shadows;
	}

	public record struct Color (float r, float g, float b, float a)
	{
		public static readonly Color gray = new Color (0.5f, 0.5f, 0.5f, 1f);
		public static implicit operator Color (Color32 c) => new Color (c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
	}

	public record struct Color32 (byte r, byte g, byte b, byte a);
	public record struct Vector2 (float x, float y);
	public record struct Vector4 (float x, float y, float z, float w);

	public class Texture2D : Object { }

	public class Material : Object
	{
		public Color color;
	}

	public class MeshRenderer : Component
	{
		public Vector4 lightmapTilingOffset;
		public int lightmapIndex = -1;
		public Material material = new Material ();
	}

	public class LightmapData
	{
		public Texture2D lightmapFar;
	}

	public static class LightmapSettings
	{
		public static LightmapData[] lightmaps = new LightmapData[0];
	}

	public class BoxCollider : Behaviour { }

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header) { }
	}

	public enum RuntimePlatform { OSXPlayer, WindowsPlayer, LinuxPlayer, Android }

	public static class Application
	{
		// the platform this runs on; only a test sets it to Android
		public static RuntimePlatform platform { get; internal set; } = OperatingSystem.IsWindows () ? RuntimePlatform.WindowsPlayer
			: OperatingSystem.IsMacOS () ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
	}

	// fetches an http:// or file:// URL at once, into text, or sets error
	public class WWW
	{
		public string text;
		public string error;

		public WWW (string url)
		{
			try {
				Uri uri = new Uri (url);
				text = uri.IsFile ? File.ReadAllText (uri.LocalPath) : new HttpClient ().GetStringAsync (uri).Result;
			} catch (Exception e) {
				error = e.Message;
			}
		}
	}
}
