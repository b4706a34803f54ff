// Stand-in for the Unity 4 engine (UnityEngine): only the members that the game's scripts call, and the
// frame loop, scene loading and input that the host program drives. 2D physics is in Physics2D.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>The object leaves the scene at the end of the frame.</summary>
		public static void Destroy(Object target)
		{
			// At the end of the frame only GameObjects are removed from the scene. A destroyed
			// component stays attached and keeps getting its calls, unlike Unity, which removes
			// the component.
			Engine.destroyed.Add(target);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.OfType<T>().ToArray();
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// An unknown tag gives null in this stub, unlike Unity, which throws for a tag that is
			// not defined.
			return Engine.objects.FirstOrDefault(o => o.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponents<T>() where T : Component
		{
			return gameObject.GetComponents<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>Runs the routine at once up to its first yield.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Resume(new Engine.Routine { owner = this, body = routine });
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 eulerAngles;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z = 0)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 right { get { return new Vector3(1, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color white { get { return new Color(1, 1, 1); } }

		public static implicit operator Color32(Color c)
		{
			return new Color32((byte)(c.r * 255), (byte)(c.g * 255), (byte)(c.b * 255), (byte)(c.a * 255));
		}

		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString() { return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")"; }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180);
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Floor(float f) { return (float)Math.Floor(f); }
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random();

		/// <summary>Both bounds included.</summary>
		public static float Range(float min, float max) { return min + (float)source.NextDouble() * (max - min); }

		/// <summary>The maximum is excluded.</summary>
		public static int Range(int min, int max) { return source.Next(min, max); }
	}

	public static class Time
	{
		public static float time;
		public static float timeScale = 1;
		public static float deltaTime { get { return timeScale / 60; } }
	}

	public static class Debug
	{
		/// <summary>The engine's console: one line to standard error.</summary>
		public static void Log(object message) { Console.Error.WriteLine(message); }

		/// <summary>Nothing: there is no renderer.</summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	/// <summary>A small key=value file, read and written at each call so that values last between runs.</summary>
	public static class PlayerPrefs
	{
		public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "serpent", "prefs.txt");

		static Dictionary<string, string> Read()
		{
			var values = new Dictionary<string, string>();
			if (File.Exists(path))
				foreach (string line in File.ReadAllLines(path))
				{
					int split = line.IndexOf('=');
					if (split > 0)
						values[line.Substring(0, split)] = line.Substring(split + 1);
				}
			return values;
		}

		static void Write(string key, IFormattable value)
		{
			var values = Read();
			values[key] = value.ToString(null, CultureInfo.InvariantCulture);
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			File.WriteAllLines(path, values.Select(v => v.Key + "=" + v.Value));
		}

		public static bool HasKey(string key) { return Read().ContainsKey(key); }
		public static float GetFloat(string key) { string v; return Read().TryGetValue(key, out v) ? float.Parse(v, CultureInfo.InvariantCulture) : 0; }
		public static int GetInt(string key) { string v; return Read().TryGetValue(key, out v) ? int.Parse(v, CultureInfo.InvariantCulture) : 0; }
		public static void SetFloat(string key, float value) { Write(key, value); }
		public static void SetInt(string key, int value) { Write(key, value); }
	}

	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int loadedLevel;

		/// <summary>The scene is replaced at the end of the frame.</summary>
		public static void LoadLevel(string name) { LoadLevel(Engine.levels.FindIndex(l => l.Key == name)); }
		/// <summary>
		/// A name missing from the build gives index -1, and Load then throws at the end of the
		/// frame, unlike Unity, which logs an error and keeps the current scene.
		/// </summary>
		public static void LoadLevel(int index) { Engine.pending = index; }

		/// <summary>No browser here: prints the address.</summary>
		public static void OpenURL(string url) { Console.WriteLine("open URL: " + url); }
	}

	public enum KeyCode { RightArrow, DownArrow }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
	}

	/// <summary>Keys and one finger, set by the host between frames.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static TouchPhase? finger;
		static bool lifted;

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static int touchCount { get { return finger == null ? 0 : 1; } }
		/// <summary>
		/// The index is ignored, and with no finger down this throws because Value is read from
		/// null. Unity throws for an index that is out of range.
		/// </summary>
		public static Touch GetTouch(int index) { return new Touch { phase = finger.Value }; }

		public static void Press(KeyCode key) { held.Add(key); down.Add(key); }
		public static void Release(KeyCode key) { held.Remove(key); up.Add(key); }
		public static void TouchDown() { finger = TouchPhase.Began; }

		/// <summary>A finger lifted before its first frame still shows Began in that frame.</summary>
		public static void Lift()
		{
			if (finger == TouchPhase.Began)
				lifted = true;
			else if (finger != null)
				finger = TouchPhase.Ended;
		}

		internal static void EndFrame()
		{
			down.Clear();
			up.Clear();
			if (finger == TouchPhase.Ended)
				finger = null;
			else if (finger == TouchPhase.Began)
				finger = lifted ? TouchPhase.Ended : TouchPhase.Stationary;
			lifted = false;
		}

		internal static void Reset()
		{
			held.Clear();
			EndFrame();
			finger = null;
		}
	}

	public class Animator : Behaviour
	{
		public string state = "";
		public void Play(string stateName) { state = stateName; }
		/// <summary>
		/// A trigger only replaces the state name, unlike Unity, where it sets a parameter that the
		/// controller's transitions react to.
		/// </summary>
		public void SetTrigger(string name) { state = name; }
	}

	public class Renderer : Behaviour
	{
		public string sortingLayerName = "Default";
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;

		/// <summary>Plays until Stop.</summary>
		public void Play()
		{
			Console.WriteLine("sound: " + clip.name);
			isPlaying = true;
		}

		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip sound) { Console.WriteLine("sound: " + sound.name); }
	}

	public class Camera : Behaviour
	{
	}

	public class GUIStyle
	{
	}

	public static class GUI
	{
		internal static readonly List<string> shown = new List<string>();
		internal static string clicked;

		/// <summary>Shows the text this frame; true once after the host clicks that text.</summary>
		public static bool Button(Rect position, string text)
		{
			shown.Add(text);
			if (text != clicked)
				return false;
			clicked = null;
			return true;
		}
	}

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>The engine's part that the host drives: scenes, the frame and the lifecycle calls.</summary>
	public static class Engine
	{
		public static readonly List<KeyValuePair<string, Action>> levels = new List<KeyValuePair<string, Action>>();
		public static List<GameObject> objects = new List<GameObject>();
		public static IReadOnlyList<string> guiButtons { get { return GUI.shown; } }
		internal static readonly List<Object> destroyed = new List<Object>();
		internal static int? pending;
		static List<Routine> routines = new List<Routine>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static int frame;

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wake;
			public int frame;
		}

		/// <summary>Starts a run: the clock, time scale and input from zero, then the named scene.</summary>
		public static void Start(string level)
		{
			CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
			Time.time = 0;
			Time.timeScale = 1;
			Input.Reset();
			GUI.clicked = null;
			pending = null;
			Load(levels.FindIndex(l => l.Key == level));
		}

		static void Load(int index)
		{
			if (index < 0 || index >= levels.Count)
				throw new ArgumentException("no scene " + index + " in the build");
			objects = new List<GameObject>();
			routines = new List<Routine>();
			GUI.shown.Clear();
			Physics2D.contacts.Clear();
			Application.loadedLevel = index;
			levels[index].Value();
			foreach (MonoBehaviour script in Scripts())
				Call(script, "Awake");
		}

		internal static List<MonoBehaviour> Scripts()
		{
			return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		/// <summary>Calls a lifecycle or collision method by name, private ones too; a script's exception stops the run.</summary>
		internal static void Call(MonoBehaviour script, string method, params object[] args)
		{
			Type type = script.GetType();
			MethodInfo found;
			if (!methods.TryGetValue(type.FullName + "." + method, out found))
				methods[type.FullName + "." + method] = found = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (found == null)
				return;
			try
			{
				// Arguments are passed only to a method that declares parameters, so
				// OnCollisionEnter2D may be written with or without the Collision2D.
				found.Invoke(script, found.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		internal static void Resume(Routine routine)
		{
			if (!routine.body.MoveNext())
				return;
			var wait = routine.body.Current as WaitForSeconds;
			routine.wake = Time.time + (wait == null ? 0 : wait.seconds);
			routine.frame = frame;
			routines.Add(routine);
		}

		/// <summary>One frame of 1/60 s.</summary>
		public static void Frame()
		{
			frame++;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour script in Scripts())
				if (!script.started)
				{
					script.started = true;
					Call(script, "Start");
				}
			Physics2D.Step();
			foreach (MonoBehaviour script in Scripts())
				Call(script, "Update");
			foreach (Routine routine in routines.ToList())
				if (routine.frame < frame && routine.wake <= Time.time + 0.0001f && routines.Remove(routine))
					Resume(routine);
			GUI.shown.Clear();
			foreach (MonoBehaviour script in Scripts())
				Call(script, "OnGUI");
			GUI.clicked = null;
			foreach (GameObject gone in destroyed.OfType<GameObject>())
			{
				objects.Remove(gone);
				routines.RemoveAll(r => r.owner.gameObject == gone);
			}
			destroyed.Clear();
			Input.EndFrame();
			if (pending != null)
			{
				int next = pending.Value;
				pending = null;
				Load(next);
			}
		}
	}
}
