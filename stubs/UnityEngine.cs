// Stand-in for the Unity engine (UnityEngine.dll, Unity 4 API names), which is not on this machine: only the
// members that the game's scripts call, and Engine, the player loop that the start drives in Unity's place.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class GameObject : Object
	{
		public Transform transform;
		public bool activeSelf = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public bool active
		{
			get { return gameObject.activeSelf; }
			set { gameObject.SetActive(value); }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		/// <summary>
		/// A plain field in this stub: moving or re-parenting a transform never changes its
		/// children's positions, unlike Unity, where position is the world position derived from
		/// the parents.
		/// </summary>
		public Vector3 position;
		public Transform parent;
		List<Transform> children = new List<Transform>();

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		/// <summary>
		/// Here the old parent keeps this child in its list, and a null parent throws. Unity
		/// instead moves the child out of the old parent's children and makes it a root on null.
		/// </summary>
		public void SetParent(Transform parent)
		{
			this.parent = parent;
			parent.children.Add(this);
		}
	}

	public class MonoBehaviour : Component
	{
		/// <summary>
		/// As in Unity, the routine runs to its first yield at once. But a routine that yields null
		/// is due in the same frame, so one started in Start or Update resumes later in that frame,
		/// where Unity waits for the next one.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Step(this, routine);
		}

		public void StopCoroutine(IEnumerator routine)
		{
			Engine.routines.RemoveAll(running => running.routine == routine);
		}

		public void StopAllCoroutines()
		{
			Engine.routines.RemoveAll(running => running.owner == this);
		}

		public static void print(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public class AudioSource : Component
	{
		public float volume = 1;

		public void PlayOneShot(AudioClip clip)
		{
			Console.WriteLine("sound: " + clip.name + " at volume " + volume);
		}
	}

	public class AudioClip : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Sprite : Object
	{
		public Texture2D texture;
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString()
		{
			return "(" + x.ToString("0.0") + ", " + y.ToString("0.0") + ", " + z.ToString("0.0") + ")";
		}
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
	}

	public enum KeyCode
	{
		Escape,
	}

	public static class Input
	{
		public static List<KeyCode> down = new List<KeyCode>();

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed values here, unlike Unity, where these give the size of the screen or window.
		/// </summary>
		public static int width = 1080;
		public static int height = 1920;
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float time;
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class AsyncOperation
	{
		public float progress;
		public bool allowSceneActivation = true;
		internal int level = -1;
		internal int steps;
	}

	public static class Application
	{
		public static int loadedLevel;

		public static AsyncOperation LoadLevelAsync(int index)
		{
			Engine.loading = new AsyncOperation { level = index };
			return Engine.loading;
		}

		public static void LoadLevel(int index)
		{
			Engine.nextLevel = index;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("opened " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("quit");
			Engine.quit = true;
		}
	}

	/// <summary>
	/// Ints kept in a plain key=value text file, written on every change, so a later start sees them.
	/// </summary>
	public static class PlayerPrefs
	{
		static string file;
		static Dictionary<string, int> values = new Dictionary<string, int>();

		public static void Open(string path)
		{
			file = path;
			values.Clear();
			if (File.Exists(path))
			{
				foreach (string line in File.ReadAllLines(path).Where(line => line.Contains('=')))
				{
					values[line.Substring(0, line.IndexOf('='))] = int.Parse(line.Substring(line.IndexOf('=') + 1));
				}
			}
		}

		public static int GetInt(string key)
		{
			int value;
			values.TryGetValue(key, out value);
			return value;
		}

		/// <summary>
		/// Each change is written to disk at once here, while Unity keeps changes in memory until
		/// Save is called or the game quits.
		/// </summary>
		public static void SetInt(string key, int value)
		{
			values[key] = value;
			File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	/// <summary>
	/// Loads from the game's Resources folder, copied beside the build: a .wav is an AudioClip, an image a
	/// Texture2D, or a Sprite when one is asked for. A missing file gives null.
	/// </summary>
	public static class Resources
	{
		public static Object Load(string path)
		{
			return Load(path, typeof(Texture2D));
		}

		public static T Load<T>(string path) where T : Object
		{
			return Load(path, typeof(T)) as T;
		}

		static Object Load(string path, Type type)
		{
			string full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string folder = Path.GetDirectoryName(full);
			string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(full) + ".*").FirstOrDefault() : null;
			if (file == null)
			{
				return null;
			}
			if (file.EndsWith(".wav"))
			{
				return new AudioClip { name = path };
			}
			Texture2D texture = new Texture2D { name = path };
			return type == typeof(Sprite) ? new Sprite { name = path, texture = texture } : texture;
		}
	}

	/// <summary>
	/// The platform's social services. Nobody can sign in here, so every answer is false.
	/// </summary>
	public static class Social
	{
		public static LocalUser localUser = new LocalUser();

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Console.WriteLine("achievement " + achievementID + ": " + progress + "%");
			callback(false);
		}

		public static void ShowAchievementsUI()
		{
			Console.WriteLine("achievements screen opened");
		}
	}

	public class LocalUser
	{
		public void Authenticate(Action<bool> callback)
		{
			Console.WriteLine("sign-in: not signed in");
			callback(false);
		}
	}

	/// <summary>
	/// Unity's player loop. Each Frame is Engine.frameTime of game time: Start once for new scripts, Update,
	/// the coroutines that are due, OnGUI, then the async load's progress and any level load. buildScene
	/// makes a level's objects, as its scene file would.
	/// </summary>
	public static class Engine
	{
		public const float frameTime = 0.1f;
		public static List<GameObject> objects = new List<GameObject>();
		public static bool quit;
		internal static List<Routine> routines = new List<Routine>();
		internal static AsyncOperation loading;
		internal static int nextLevel;
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static Action<int> buildScene;

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator routine;
			public float wake;
		}

		public static void Boot(Action<int> builder)
		{
			buildScene = builder;
			quit = false;
			loading = null;
			Time.timeScale = 1;
			Time.time = 0;
			Load(0);
		}

		static void Load(int level)
		{
			objects.Clear();
			routines.Clear();
			started.Clear();
			nextLevel = -1;
			Application.loadedLevel = level;
			buildScene(level);
		}

		public static void Frame()
		{
			Time.time += frameTime * Time.timeScale;
			foreach (MonoBehaviour script in Scripts().Where(script => started.Add(script)))
			{
				Call(script, "Start");
			}
			Send("Update");
			foreach (Routine due in routines.Where(running => running.wake <= Time.time).ToList())
			{
				if (routines.Remove(due))
				{
					Step(due.owner, due.routine);
				}
			}
			GUI.drawn.Clear();
			Send("OnGUI");
			GUI.tap = null;
			Input.down.Clear();
			if (loading != null)
			{
				if (loading.allowSceneActivation && loading.progress >= 0.9f)
				{
					nextLevel = loading.level;
					loading = null;
				}
				else
				{
					loading.progress = Math.Min(++loading.steps, 9) / 10f;
				}
			}
			if (nextLevel >= 0)
			{
				Load(nextLevel);
			}
		}

		public static void Send(string message, params object[] args)
		{
			foreach (MonoBehaviour script in Scripts())
			{
				Call(script, message, args);
			}
		}

		static List<MonoBehaviour> Scripts()
		{
			return objects.Where(gameObject => gameObject.activeInHierarchy).SelectMany(gameObject => gameObject.components.OfType<MonoBehaviour>()).ToList();
		}

		static void Call(MonoBehaviour script, string message, params object[] args)
		{
			MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
			{
				method.Invoke(script, args);
			}
		}

		internal static void Step(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				routines.Add(new Routine { owner = owner, routine = routine, wake = Time.time + (wait == null ? 0 : wait.seconds) });
			}
		}
	}
}
