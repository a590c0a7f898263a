// Stand-in for the Unity engine: only the members that the game's scripts, the example and the
// tests call. There is no renderer and no scene file; Engine is the host's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using SkiaSharp;

namespace UnityEngine
{
	/// <summary>
	/// The host's frame loop, not Unity API. Each frame runs Start before a component's first
	/// Update, Update on active objects, then the coroutines waiting for the next frame or a WWW,
	/// then those waiting for the end of the frame. Time is simulated, a fixed step a frame.
	/// </summary>
	public static class Engine
	{
		public const float Step = 1f / 64;
		public static int frameCount;
		public static bool quit;
		internal static KeyCode? pressed;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Routine> routines = new List<Routine>();

		/// <summary>Holds key down for the next frame.</summary>
		public static void Press(KeyCode key)
		{
			pressed = key;
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / Step); i > 0 && !quit; i--)
				Frame();
		}

		public static void Frame()
		{
			List<MonoBehaviour> live = objects.Where(o => o.activeInHierarchy)
				.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour b in live)
			{
				b.Wake();
				if (!b.started)
				{
					b.started = true;
					b.Call("Start");
				}
			}
			foreach (MonoBehaviour b in live)
				if (b.gameObject.activeInHierarchy)
					b.Call("Update");
			Resume(r => r.wait is WWW || (r.since < frameCount && !(r.wait is WaitForEndOfFrame)));
			Resume(r => r.wait is WaitForEndOfFrame);
			pressed = null;
			frameCount++;
		}

		static void Resume(Func<Routine, bool> due)
		{
			foreach (Routine r in routines.Where(due).ToList())
				if (routines.Contains(r) && !r.Next())
					routines.Remove(r);
		}

		/// <summary>
		/// Starts over as Unity's domain reload does: every static field of the engine and of the
		/// game's scripts goes back to its initial value, so the scene is empty and time is 0.
		/// </summary>
		public static void Reset(Assembly game)
		{
			foreach (Type t in new[] { typeof(Engine).Assembly, game }.SelectMany(a => a.GetTypes())
				.Where(t => !t.ContainsGenericParameters && !t.Name.StartsWith("<")))
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !f.IsInitOnly)
						f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
				// Reflection's Invoke skips a type initializer that has run; a direct call runs it again.
				if (t.TypeInitializer != null)
					unsafe { ((delegate*<void>)t.TypeInitializer.MethodHandle.GetFunctionPointer())(); }
			}
		}
	}

	class Routine
	{
		internal MonoBehaviour owner;
		internal IEnumerator body;
		internal object wait;
		internal int since;

		/// <summary>Runs to the next yield; false once the coroutine has ended.</summary>
		internal bool Next()
		{
			since = Engine.frameCount;
			if (!body.MoveNext())
				return false;
			wait = body.Current;
			return true;
		}
	}

	public class Object
	{
		string objectName;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public static void Destroy(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null)
			{
				Engine.objects.Remove(go);
				Engine.routines.RemoveAll(r => r.owner.gameObject == go);
			}
		}

		public static void DontDestroyOnLoad(Object target)
		{
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<RectTransform>();
			Engine.objects.Add(this);
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>Deactivating stops the coroutines of this object and of its children.</summary>
		public void SetActive(bool value)
		{
			active = value;
			Engine.routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
		}

		/// <summary>Awake runs at once on an active object, else on the first frame it is active.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null && activeInHierarchy)
				behaviour.Wake();
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	/// <summary>Enumerates its children.</summary>
	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToList().GetEnumerator();
		}
	}

	/// <summary>Every object's transform; its pivot is the centre of its rect.</summary>
	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
		public Vector2 anchoredPosition;

		public Rect rect
		{
			get { return new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y); }
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken;
		internal bool started;

		public static void print(object message)
		{
			Debug.Log(message);
		}

		/// <summary>Runs the coroutine to its first yield at once; an inactive object starts nothing.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine not started: the game object '" + name + "' is inactive");
				return;
			}
			Routine r = new Routine { owner = this, body = routine };
			if (r.Next())
				Engine.routines.Add(r);
		}

		public void StopAllCoroutines()
		{
			Engine.routines.RemoveAll(r => r.owner == this);
		}

		internal void Wake()
		{
			if (!awoken)
			{
				awoken = true;
				Call("Awake");
			}
		}

		/// <summary>Calls a message such as Start by name, private or inherited, as Unity finds it.</summary>
		internal void Call(string message)
		{
			for (Type t = GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo method = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
				if (method != null)
				{
					method.Invoke(this, null);
					return;
				}
			}
		}
	}

	public class CanvasGroup : Component
	{
		public float alpha = 1;
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public static implicit operator Color(Color32 c)
		{
			return new Color { r = c.r / 255f, g = c.g / 255f, b = c.b / 255f, a = c.a / 255f };
		}
	}

	public struct Color32
	{
		public byte r;
		public byte g;
		public byte b;
		public byte a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static implicit operator Color32(Color c)
		{
			return new Color32((byte)Math.Round(c.r * 255), (byte)Math.Round(c.g * 255), (byte)Math.Round(c.b * 255), (byte)Math.Round(c.a * 255));
		}
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}
	}

	public static class Time
	{
		public static float time
		{
			get { return Engine.frameCount * Engine.Step; }
		}

		public static float realtimeSinceStartup
		{
			get { return time; }
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	/// <summary>The player settings are Unity's defaults; persistentDataPath is where Unity keeps it on Linux.</summary>
	public static class Application
	{
		public static string companyName = "DefaultCompany";
		public static string identifier = "com.DefaultCompany.Game";
		static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "unity3d", companyName, "Game");

		public static string persistentDataPath
		{
			get { return Directory.CreateDirectory(dataPath).FullName; }
			set { dataPath = value; }
		}

		public static void Quit()
		{
			Console.WriteLine("Application.Quit");
			Engine.quit = true;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL: " + url);
		}
	}

	public static class Screen
	{
		public static int width
		{
			get { return 720; }
		}

		public static int height
		{
			get { return 1280; }
		}
	}

	public enum KeyCode
	{
		C = 99
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.pressed == key;
		}
	}

	public class WaitForEndOfFrame
	{
	}

	public enum TextureFormat
	{
		RGB24 = 3
	}

	/// <summary>A blank picture: with no renderer, ReadPixels has no screen to read.</summary>
	public class Texture2D : Object
	{
		int width;
		int height;

		public Texture2D(int width, int height, TextureFormat format, bool mipChain)
		{
			this.width = width;
			this.height = height;
		}

		public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
		{
		}

		public void Apply()
		{
		}

		public void Compress(bool highQuality)
		{
		}

		public byte[] EncodeToPNG()
		{
			using (SKBitmap bitmap = new SKBitmap(width, height))
			{
				bitmap.Erase(SKColors.Black);
				using (SKData data = bitmap.Encode(SKEncodedImageFormat.Png, 100))
					return data.ToArray();
			}
		}
	}

	/// <summary>A plain HTTP GET, done when constructed.</summary>
	public class WWW
	{
		static HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		public string text = "";
		public string error;

		public WWW(string url)
		{
			try
			{
				using (HttpResponseMessage response = client.GetAsync(url).Result)
				{
					text = response.Content.ReadAsStringAsync().Result;
					if (!response.IsSuccessStatusCode)
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
		}
	}

	/// <summary>Kept in persistentDataPath/PlayerPrefs.txt, one key=value line each, written on each set.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> prefs;

		static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
		}

		static Dictionary<string, int> Prefs
		{
			get
			{
				if (prefs == null)
					prefs = File.Exists(FilePath)
						? File.ReadAllLines(FilePath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
						: new Dictionary<string, int>();
				return prefs;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return Prefs.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Prefs[key] = value;
			File.WriteAllLines(FilePath, Prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		/// <summary>Reads Resources/path.txt from the program's folder; null when there is none.</summary>
		public static T Load<T>(string path) where T : Object
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists(file) ? new TextAsset { text = File.ReadAllText(file) } as T : null;
		}
	}
}
