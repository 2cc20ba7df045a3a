// A stand-in for the Unity engine: only the members that src/ calls, and a small player loop that
// calls the scripts' messages. It draws and plays nothing; what a device would do is one printed line.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		public string tag;
		public bool activeSelf = true;
		public Transform transform = new Transform();
		public List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			PlayerLoop.objects.Add(this);
		}

		/// <summary>
		/// Unlike Unity, setting this calls no OnEnable or OnDisable on the object's scripts.
		/// </summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string methodName, float time)
		{
			PlayerLoop.invokes.Add((this, methodName, PlayerLoop.time + time));
		}
	}

	public class Transform
	{
		public Vector3 position;
	}

	public struct Vector3
	{
	}

	public class Collider : Component
	{
	}

	public class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Console.WriteLine("Plays sound " + clip.name);
		}
	}

	public class AudioClip
	{
		public string name;
	}

	public class Texture
	{
		public string name;
	}

	public class GUISkin
	{
		public string name;
		public GUIStyle[] customStyles;
	}

	public class GUIStyle
	{
		public string name;
	}

	public struct Rect
	{
		/// <summary>
		/// The arguments are ignored and nothing is stored, unlike Unity's Rect, which keeps x, y,
		/// width and height.
		/// </summary>
		public Rect(float x, float y, float width, float height)
		{
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed here, while Unity reports the real screen size.
		/// </summary>
		public static int width = 800, height = 480;
	}

	public static class GUI
	{
		public static GUISkin skin;
		// The style name of the button that the player clicks in this frame.
		public static string click;
		// What OnGUI drew in the last frame.
		public static List<string> buttons = new List<string>(), textures = new List<string>();

		/// <summary>
		/// The text and position are ignored. The button is matched only by its style name against
		/// GUI.click, not by where a pointer was pressed as in Unity.
		/// </summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			buttons.Add(style.name);
			if (style.name != click)
				return false;
			click = null;
			return true;
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			textures.Add(image.name);
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		// The key pressed in this frame.
		public static KeyCode? pressed;

		public static bool GetKeyDown(KeyCode key)
		{
			return pressed == key;
		}
	}

	public static class Application
	{
		public static int loadedLevel;

		public static void LoadLevel(int index)
		{
			Load(index, index.ToString());
		}

		public static void LoadLevel(string name)
		{
			Load(PlayerLoop.scenes.FindIndex(scene => scene.name == name), name);
		}

		static void Load(int index, string level)
		{
			if (index >= 0 && index < PlayerLoop.scenes.Count)
				PlayerLoop.pending = index;
			else
				Console.WriteLine("Level " + level + " couldn't be loaded: it is not in the scene list");
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("Opens " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("Quits");
			PlayerLoop.quit = true;
		}
	}

	public static class PlayerPrefs
	{
		public static SortedDictionary<string, int> ints = new SortedDictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			return ints.TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public enum AndroidActivityIndicatorStyle { DontShow, Large }

	public static class Handheld
	{
		static AndroidActivityIndicatorStyle style;

		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle value)
		{
			style = value;
		}

		public static void StartActivityIndicator()
		{
			Console.WriteLine("Loading indicator shows, style " + style);
		}
	}

	/// <summary>
	/// The host's side: the scene list it registers, the scene's objects and the frames it runs.
	/// </summary>
	public static class PlayerLoop
	{
		public static List<(string name, Action build)> scenes = new List<(string name, Action build)>();
		public static List<GameObject> objects = new List<GameObject>();
		public static bool quit;
		internal static int? pending;
		internal static double time;
		internal static List<(MonoBehaviour script, string method, double due)> invokes = new List<(MonoBehaviour script, string method, double due)>();

		public static void Load(int index)
		{
			objects.Clear();
			invokes.Clear();
			pending = null;
			Application.loadedLevel = index;
			scenes[index].build();
			Send("Awake");
			Send("Start");
		}

		public static void Frame(float seconds)
		{
			time += seconds * Time.timeScale;
			GUI.buttons.Clear();
			GUI.textures.Clear();
			foreach (var invoke in invokes.Where(invoke => invoke.due <= time).OrderBy(invoke => invoke.due).ToList())
			{
				invokes.Remove(invoke);
				Call(invoke.script, invoke.method);
			}
			Send("Update");
			// OnGUI runs once a frame here, while Unity calls it once for each GUI event, so more
			// than once a frame.
			Send("OnGUI");
			Input.pressed = null;
			GUI.click = null;
			if (pending != null)
				Load(pending.Value);
		}

		public static void Trigger(GameObject target, Collider other)
		{
			foreach (MonoBehaviour script in target.components.OfType<MonoBehaviour>())
				Call(script, "OnTriggerEnter", other);
		}

		/// <summary>
		/// Disabled scripts get the message too, while Unity sends Start, Update and OnGUI only to
		/// enabled behaviours.
		/// </summary>
		static void Send(string message)
		{
			foreach (GameObject gameObject in objects.ToList())
				if (gameObject.activeSelf)
					foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>())
						Call(script, message);
		}

		static void Call(MonoBehaviour script, string method, params object[] args)
		{
			script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
		}
	}
}

namespace UnityEngine.UI
{
	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class Toggle : Behaviour
	{
	}
}
