// A plain stand-in for the Unity engine, which can't be had here: it is not Unity. It holds, in Unity 4's shapes,
// only the members that the scripts, the example and the tests call. Player.frame plays one frame as Unity does;
// nothing is drawn or heard: what OnGUI drew, the sound played, the URL opened and the level asked for are recorded.
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void Destroy(Object obj)
		{
			// Removes the object at once; Unity destroys it only after the current Update loop.
			GameObject.all.Remove(obj as GameObject);
		}
	}

	public class GameObject : Object
	{
		// the live objects of the scene, in the order they were made
		public static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public static GameObject Find(string name)
		{
			return all.Find(go => go.name == name);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find(c => c is T);
		}

		public void SendMessage(string methodName, object value)
		{
			foreach(Component c in components.ToArray())
			{
				if(c is MonoBehaviour)
				{
					((MonoBehaviour)c).call(methodName, value);
				}
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Animation animation { get { return gameObject.GetComponent<Animation>(); } }
		public Collider collider { get { return gameObject.GetComponent<Collider>(); } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
		List<KeyValuePair<string, float>> invokes = new List<KeyValuePair<string, float>>();

		public void Invoke(string methodName, float time)
		{
			invokes.Add(new KeyValuePair<string, float>(methodName, Time.time + time));
		}

		// the messages Start, Update, OnGUI and OnCollisionEnter are found by name, private or not, as Unity does
		internal void call(string methodName, object value)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(method != null)
			{
				method.Invoke(this, method.GetParameters().Length == 0 ? null : new object[] { value });
			}
		}

		internal void callDueInvokes()
		{
			foreach(KeyValuePair<string, float> due in invokes.FindAll(i => i.Value <= Time.time))
			{
				invokes.Remove(due);
				call(due.Key, null);
			}
		}
	}

	// the Unity player's side: the example and the tests set the key and the tap, then play a frame
	public static class Player
	{
		public static void frame()
		{
			foreach(MonoBehaviour b in live())
			{
				if(!b.started)
				{
					b.started = true;
					b.call("Start", null);
				}
			}
			foreach(MonoBehaviour b in live())
			{
				b.call("Update", null);
			}
			foreach(MonoBehaviour b in live())
			{
				b.callDueInvokes();
			}
			// OnGUI for the tap's event, then for the repaint that the screen shows
			for(int pass = 0; pass < 2; pass++)
			{
				GUI.drawn.Clear();
				foreach(MonoBehaviour b in live())
				{
					b.call("OnGUI", null);
				}
				GUI.tap = null;
			}
			Input.keyPressed = KeyCode.None;
			Time.time += Time.deltaTime;
		}

		static List<MonoBehaviour> live()
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach(GameObject go in GameObject.all.ToArray())
			{
				foreach(Component c in go.components)
				{
					if(c is MonoBehaviour)
					{
						behaviours.Add((MonoBehaviour)c);
					}
				}
			}
			return behaviours;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;

		public void Translate(Vector3 translation)
		{
			// Adds to the position as given; Unity's Translate moves along the object's own axes
			// by default, so a rotated object differs.
			position = position + translation;
		}
	}

	public class Animation : Component
	{
		// the clip playing, null when stopped
		public string playing;

		public bool Play(string animation)
		{
			playing = animation;
			// Always true here; Unity returns false when there is no clip of that name.
			return true;
		}

		public void Stop()
		{
			playing = null;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class AudioSource : Component
	{
		// the clip played last
		public static AudioClip played;

		public void PlayOneShot(AudioClip clip)
		{
			played = clip;
		}
	}

	public class AudioClip : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct Vector3
	{
		public float x, y, z;
		public static Vector3 forward = new Vector3(0, 0, 1);

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator *(Vector3 v, float d)
		{
			return new Vector3(v.x * d, v.y * d, v.z * d);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public override string ToString()
		{
			return "(" + x.ToString("0.0") + ", " + y.ToString("0.0") + ", " + z.ToString("0.0") + ")";
		}
	}

	public static class Time
	{
		// 32 frames a second: a frame's time is exact in binary, so Invoke times fall on frames
		public static float deltaTime = 0.03125f;
		public static float time;
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 800 by 480, where Unity gives the real size of the screen or window.
		/// </summary>
		public static int width = 800;
		public static int height = 480;
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		// the key pressed in this frame
		public static KeyCode keyPressed;

		public static bool GetKeyDown(KeyCode key)
		{
			return key == keyPressed;
		}
	}

	public static class Application
	{
		public static string levelAsked;
		public static string urlOpened;
		public static bool hasQuit;

		public static void LoadLevel(string name)
		{
			levelAsked = name;
		}

		public static void OpenURL(string url)
		{
			urlOpened = url;
		}

		public static void Quit()
		{
			hasQuit = true;
		}
	}

	// ints kept in memory; Save writes them to a file, a line a key, read back at the next start
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> prefs = new Dictionary<string, int>();

		static PlayerPrefs()
		{
			if(File.Exists(file))
			{
				foreach(string line in File.ReadAllLines(file))
				{
					string[] pair = line.Split(' ');
					prefs[pair[0]] = int.Parse(pair[1]);
				}
			}
		}

		public static int GetInt(string key)
		{
			int value;
			prefs.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			prefs[key] = value;
		}

		public static void DeleteAll()
		{
			prefs.Clear();
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach(KeyValuePair<string, int> pair in prefs)
			{
				lines.Add(pair.Key + " " + pair.Value);
			}
			File.WriteAllLines(file, lines);
		}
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

		public bool Contains(Vector3 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString()
		{
			return "(x:" + x.ToString("0.#") + ", y:" + y.ToString("0.#") + ", width:" + width.ToString("0.#") + ", height:" + height.ToString("0.#") + ")";
		}
	}

	public class GUIStyle
	{
		public string name;
		public int fontSize;
	}

	// the skin is art: a style it lacks is a blank one, made on first ask
	public class GUISkin : Object
	{
		Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();

		public GUIStyle GetStyle(string styleName)
		{
			if(!styles.ContainsKey(styleName))
			{
				styles[styleName] = new GUIStyle { name = styleName };
			}
			return styles[styleName];
		}
	}

	public static class GUI
	{
		public static GUISkin skin;
		// a tap at this screen point in this frame, or null
		public static Vector3? tap;
		// what OnGUI drew in the last frame
		public static List<Drawn> drawn = new List<Drawn>();

		public class Drawn
		{
			public string kind, text, style;
			public Rect rect;

			public override string ToString()
			{
				return kind + " \"" + text + "\" " + style + " " + rect;
			}
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			drawn.Add(new Drawn { kind = "texture", text = image.name, rect = position });
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			drawn.Add(new Drawn { kind = "label", text = text, style = style.name, rect = position });
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			drawn.Add(new Drawn { kind = "button", text = text, style = style.name, rect = position });
			return tap != null && position.Contains(tap.Value);
		}
	}
}
