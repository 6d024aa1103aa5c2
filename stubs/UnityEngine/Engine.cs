// Stand-in for the Unity engine (not Unity's code): the player loop that Unity runs for a scene
// (Awake, OnEnable, Start, Update, coroutines, Invoke, OnGUI, OnDisable, OnDestroy), level loading,
// and the engine services that the scripts call (Time, Input, Screen, Application, PlayerPrefs,
// Resources, Debug, Gizmos). The host program builds the scenes through Engine.Scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Set by the host: the builder of the named scene, or null when the build lacks it.</summary>
		public static Func<string, Action> Scenes = name => null;
		/// <summary>Set by the host: told each level that has loaded and woken.</summary>
		public static Action<string> SceneLoaded = name => { };
		public static string CurrentScene { get; private set; }
		public static readonly List<string> Log = new List<string>();
		public static readonly List<string> LevelsRequested = new List<string>();

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Routine> invokes = new List<Routine>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static bool loading;
		static string pendingLevel;

		class Routine { public MonoBehaviour owner; public IEnumerator body; public string method; public float at; }

		/// <summary>Forgets every object, routine and log line: a fresh start of the player.</summary>
		public static void Reset()
		{
			objects.Clear(); kept.Clear(); toDestroy.Clear(); routines.Clear(); invokes.Clear(); Log.Clear();
			LevelsRequested.Clear(); pendingLevel = null; CurrentScene = null; loading = false;
			Time.time = 0; Time.frameCount = 0;
			Application.Reset();
			Input.Reset();
			GUI.Reset();
			Gizmos.Drawn.Clear();
			Resources.Clear();
			Network.Reset();
			Social.Reset();
		}

		public static IEnumerable<GameObject> SceneObjects { get { return objects.Where(o => !o.destroyed); } }

		/// <summary>Tears the current scene down, but for what DontDestroyOnLoad kept, and builds the
		/// named one; a level that the build lacks is logged and the scene stays, as Unity does.</summary>
		public static void LoadLevel(string name)
		{
			Action build = Scenes(name);
			if (build == null)
			{
				Debug.Log("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in objects.ToArray())
				if (!kept.Contains(go.transform.root.gameObject)) DestroyNow(go);
			objects.RemoveAll(o => o.destroyed);
			routines.RemoveAll(r => !r.owner); invokes.RemoveAll(r => !r.owner);
			CurrentScene = name;
			loading = true;
			build();
			loading = false;
			Wake();
			SceneLoaded(name);
		}

		/// <summary>One frame of Unity's player loop; a level asked for during the frame loads at its end.</summary>
		public static void Frame()
		{
			Time.frameCount++;
			Time.time += Time.deltaTime;
			Wake();
			foreach (MonoBehaviour b in Running()) if (!b.started) { b.started = true; Call(b, "Start", null); }
			foreach (MonoBehaviour b in Running()) if (b.started) Call(b, "Update", null);
			StepRoutines();
			GUI.BeginFrame();
			foreach (MonoBehaviour b in Running()) if (b.started) Call(b, "OnGUI", null);
			GUI.EndFrame();
			Input.EndFrame();
			foreach (Object o in toDestroy.ToArray()) DestroyNow(o);
			toDestroy.Clear();
			objects.RemoveAll(o => o.destroyed);
			string level = pendingLevel;
			pendingLevel = null;
			if (level != null) LoadLevel(level);
		}

		/// <summary>What the editor does to show the scene's gizmos: OnDrawGizmos on every script.</summary>
		public static void DrawGizmos()
		{
			Gizmos.Drawn.Clear();
			foreach (MonoBehaviour b in Running()) Call(b, "OnDrawGizmos", null);
		}

		internal static void RequestLevel(string name) { LevelsRequested.Add(name); pendingLevel = name; }

		static IEnumerable<MonoBehaviour> Running()
		{
			return objects.ToArray().Where(o => !o.destroyed && o.inScene && o.activeInHierarchy)
				.SelectMany(o => o.components.ToArray()).OfType<MonoBehaviour>()
				.Where(b => !b.destroyed && b.enabled && b.awoken);
		}

		/// <summary>Awake and OnEnable for every script on an active object that has not had them.</summary>
		internal static void Wake()
		{
			if (loading) return;
			foreach (GameObject o in objects.ToArray())
			{
				if (o.destroyed || !o.inScene || !o.activeInHierarchy) continue;
				foreach (MonoBehaviour b in o.components.ToArray().OfType<MonoBehaviour>())
				{
					if (b.awoken) continue;
					b.awoken = true;
					Call(b, "Awake", null);
					if (b.enabled) Call(b, "OnEnable", null);
				}
			}
		}

		internal static void AddToScene(GameObject go) { go.inScene = true; objects.Add(go); }

		internal static void Adopt(GameObject go)
		{
			foreach (GameObject o in go.GetComponentsInChildren(typeof(Transform)).Select(t => t.gameObject))
			{
				o.inScene = true;
				objects.Add(o);
			}
			Wake();
		}

		internal static void RemoveFromScene(GameObject go)
		{
			foreach (Transform t in go.GetComponentsInChildren(typeof(Transform))) { t.gameObject.inScene = false; objects.Remove(t.gameObject); }
		}

		internal static void KeepOnLoad(Object obj)
		{
			GameObject go = obj is Component ? ((Component)obj).gameObject : obj as GameObject;
			if (go != null) kept.Add(go.transform.root.gameObject);
		}

		internal static void Destroy(Object obj) { if (obj) toDestroy.Add(obj); }

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform) DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray()) DestroyNow(c);
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				kept.Remove(go);
			}
			else if (obj is MonoBehaviour && ((MonoBehaviour)obj).awoken && ((Component)obj).gameObject.activeInHierarchy)
			{
				if (((MonoBehaviour)obj).enabled) Call(obj, "OnDisable", null);
				Call(obj, "OnDestroy", null);
			}
			obj.destroyed = true;
		}

		internal static GameObject Find(string path)
		{
			string[] parts = path.TrimStart('/').Split('/');
			foreach (GameObject o in objects)
			{
				if (o.destroyed || !o.inScene || !o.activeInHierarchy || o.name != parts[parts.Length - 1]) continue;
				Transform t = o.transform;
				bool match = true;
				for (int i = parts.Length - 2; i >= 0 && match; i--)
				{
					t = t.parent;
					match = t != null && t.gameObject.name == parts[i];
				}
				if (match && (!path.StartsWith("/") || t.parent == null)) return o;
			}
			return null;
		}

		/// <summary>Calls a script's method by name, as Unity sends its messages; false when it has none.</summary>
		internal static bool Call(object target, string method, object arg)
		{
			MethodInfo m;
			string key = target.GetType().FullName + "." + method;
			if (!methods.TryGetValue(key, out m))
				for (Type t = target.GetType(); m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					methods[key] = m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
			if (m == null) return false;
			object result;
			try
			{
				result = m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				// Unity logs an exception thrown by a script's message and goes on with the frame.
				Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + "\n" + e.InnerException.StackTrace);
				return true;
			}
			if (result is IEnumerator) StartCoroutine((MonoBehaviour)target, (IEnumerator)result);
			return true;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			if (Advance(r)) routines.Add(r);
			return new Coroutine();
		}

		static bool Advance(Routine r)
		{
			if (!r.body.MoveNext()) return false;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.at = wait != null ? Time.time + wait.seconds : Time.time;
			return true;
		}

		internal static void Invoke(MonoBehaviour owner, string method, float delay)
		{
			invokes.Add(new Routine { owner = owner, method = method, at = Time.time + delay });
		}

		static void StepRoutines()
		{
			foreach (Routine r in routines.ToArray())
			{
				if (!r.owner || !r.owner.gameObject.activeInHierarchy) { routines.Remove(r); continue; }
				if (Time.time > r.at && !Advance(r)) routines.Remove(r);
			}
			foreach (Routine r in invokes.ToArray())
			{
				if (!r.owner) { invokes.Remove(r); continue; }
				if (Time.time < r.at) continue;
				invokes.Remove(r);
				Call(r.owner, r.method, null);
			}
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime = 1f / 30f;
		public static int frameCount { get; internal set; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum DeviceType { Unknown, Handheld, Console, Desktop }
	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class SystemInfo
	{
		/// <summary>A desktop unless the host says it runs on a handheld.</summary>
		public static DeviceType deviceType = DeviceType.Desktop;
	}

	/// <summary>Input that the host sets: held axes, a mouse press or release for one frame, and a
	/// handheld's touches and tilt.</summary>
	public static class Input
	{
		public static readonly Dictionary<string, float> Axes = new Dictionary<string, float>();
		static bool down, up;
		public static Vector3 mousePosition { get; private set; }
		public static bool multiTouchEnabled;
		public static Touch[] touches = new Touch[0];
		public static Vector3 acceleration;

		public static float GetAxis(string name) { float v; return Axes.TryGetValue(name, out v) ? v : 0; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }

		/// <summary>The host presses (or releases) the left button at a screen point for the next frame.</summary>
		public static void SetMouse(Vector2 position, bool press)
		{
			mousePosition = position;
			down = press;
			up = !press;
		}

		internal static void EndFrame() { down = up = false; }
		internal static void Reset()
		{
			Axes.Clear(); EndFrame();
			multiTouchEnabled = false; touches = new Touch[0]; acceleration = Vector3.zero;
			SystemInfo.deviceType = DeviceType.Desktop;
		}
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
		public static bool autorotateToLandscapeLeft = true;
		public static bool autorotateToLandscapeRight = true;
	}

	public static class Application
	{
		static string dataFolder = "save";
		public static readonly List<string> OpenedURLs = new List<string>();
		public static bool QuitRequested { get; private set; }

		/// <summary>The host points it at the save folder; PlayerPrefs are read from there again.</summary>
		public static string persistentDataPath
		{
			get { return dataFolder; }
			set { dataFolder = value; PlayerPrefs.Forget(); }
		}
		public static string dataPath { get { return Path.Combine(Directory.GetCurrentDirectory(), "Data"); } }

		public static void LoadLevel(string name) { Engine.RequestLevel(name); }
		public static void OpenURL(string url) { OpenedURLs.Add(url); }
		public static void Quit() { QuitRequested = true; PlayerPrefs.Save(); }
		internal static void Reset() { OpenedURLs.Clear(); QuitRequested = false; }
	}

	/// <summary>Kept in a text file in Application.persistentDataPath, so the values outlive the run.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (!File.Exists(FilePath)) return values;
				foreach (string line in File.ReadAllLines(FilePath))
				{
					string[] p = line.Split('\t');
					string key = Uri.UnescapeDataString(p[1]), text = Uri.UnescapeDataString(p[2]);
					if (p[0] == "i") values[key] = int.Parse(text, CultureInfo.InvariantCulture);
					else if (p[0] == "f") values[key] = float.Parse(text, CultureInfo.InvariantCulture);
					else values[key] = text;
				}
				return values;
			}
		}

		internal static void Forget() { values = null; }

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value ?? ""; }
		public static int GetInt(string key) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static float GetFloat(string key) { object v; return Values.TryGetValue(key, out v) && v is float ? (float)v : 0; }
		public static string GetString(string key) { object v; return Values.TryGetValue(key, out v) && v is string ? (string)v : ""; }

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, Values.Select(kv =>
				(kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + Uri.EscapeDataString(kv.Key) + "\t" +
				Uri.EscapeDataString(Convert.ToString(kv.Value, CultureInfo.InvariantCulture))));
		}
	}

	/// <summary>Prefabs are what the host registers; any texture asked for is a blank placeholder named after its path.</summary>
	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static void Register(string path, Object asset)
		{
			if (asset is GameObject) Engine.RemoveFromScene((GameObject)asset);
			assets[path] = asset;
		}

		internal static void Clear() { assets.Clear(); }

		public static Object Load(string path)
		{
			Object asset;
			return assets.TryGetValue(path, out asset) ? asset : new Texture2D { name = path };
		}

		public static Object Load(string path, Type type)
		{
			Object asset = Load(path);
			return type.IsInstanceOfType(asset) ? asset : null;
		}

		public static void UnloadAsset(Object asset) { }
		public static void UnloadUnusedAssets() { }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log.Add(Convert.ToString(message, CultureInfo.InvariantCulture)); }
		public static void LogError(object message) { Log("Error: " + message); }
	}

	/// <summary>Records what the editor would draw.</summary>
	public static class Gizmos
	{
		public static readonly List<string> Drawn = new List<string>();
		public static Color color;
		public static void DrawLine(Vector3 from, Vector3 to) { Drawn.Add("line " + from + " " + to); }
		public static void DrawSphere(Vector3 center, float radius) { Drawn.Add("sphere " + center + " " + radius); }
	}
}
