// Stand-in for the Unity engine: the frame loop, time, coroutines, input, saves and level loads,
// written from what the game's scripts call. It is not Unity's code. Engine is the stand-in's own
// class: the example and the tests call it to do the engine's part (run frames, report contacts).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float frameTime = 1f / 60, fixedTime = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
		static readonly List<Coroutine> routines = new List<Coroutine>();
		internal static double time, unscaledTime, fixedPending;
		internal static int frameCount;
		internal static string levelToLoad;

		/// <summary>True once Application.Quit was called: no more frames run.</summary>
		public static bool hasQuit { get; internal set; }

		/// <summary>A prefab: an object kept out of the scene, to be copied by Instantiate.</summary>
		public static GameObject Prefab(string name)
		{
			return new GameObject(name, true);
		}

		/// <summary>Empties the scene and starts time again, as a fresh start of the program.</summary>
		public static void Reset()
		{
			foreach (var g in objects.ToList())
				Kill(g);
			routines.Clear();
			destroys.Clear();
			time = unscaledTime = fixedPending = 0;
			frameCount = 0;
			Time.timeScale = 1;
			Input.Reset();
			levelToLoad = null;
			Application.loadedLevelName = "";
			hasQuit = false;
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / frameTime); i > 0 && !hasQuit; i--)
				Frame();
		}

		/// <summary>One frame of 1/60 s: Start, FixedUpdate steps, Update, coroutines, then destroys and level load.</summary>
		public static void Frame()
		{
			if (hasQuit)
				return;
			frameCount++;
			Input.NextFrame();
			unscaledTime += frameTime;
			float delta = frameTime * Time.timeScale;
			time += delta;
			StartScripts();
			for (fixedPending += delta; fixedPending >= fixedTime - 1e-6; fixedPending -= fixedTime)
			{
				Time.deltaTime = fixedTime;
				CallScripts("FixedUpdate");
				StartScripts();
			}
			Time.deltaTime = delta;
			CallScripts("Update");
			foreach (var routine in routines.ToList())
				routine.Step();
			routines.RemoveAll(r => r.done);
			foreach (var due in destroys.Where(d => d.due <= time + 1e-6).ToList())
			{
				destroys.Remove(due);
				Kill(due.obj);
			}
			if (levelToLoad != null)
			{
				foreach (var g in objects.Where(g => g.transform.parent == null && !g.kept && !g.asset).ToList())
					Kill(g);
				Application.loadedLevelName = levelToLoad;
				levelToLoad = null;
			}
			Input.EndFrame();
		}

		/// <summary>Delivers OnTriggerEnter2D, or OnTriggerStay2D, to the scripts of both objects.</summary>
		public static void Trigger(GameObject a, GameObject b, bool stay = false)
		{
			Contact(a, b, stay ? "OnTriggerStay2D" : "OnTriggerEnter2D", other => other.GetComponent<Collider2D>());
		}

		/// <summary>Delivers OnCollisionEnter2D, or OnCollisionStay2D, to the scripts of both objects.</summary>
		public static void Collide(GameObject a, GameObject b, bool stay = false)
		{
			Contact(a, b, stay ? "OnCollisionStay2D" : "OnCollisionEnter2D", other => new Collision2D { collider = other.GetComponent<Collider2D>() });
		}

		static void Contact(GameObject a, GameObject b, string message, Func<GameObject, object> about)
		{
			if (!a.GetComponent<Collider2D>() || !b.GetComponent<Collider2D>())
				return;
			object aboutA = about(a), aboutB = about(b);
			foreach (var (target, other) in new[] { (a, aboutB), (b, aboutA) })
				if (target.inScene && target.activeInHierarchy)
					foreach (var script in target.components.OfType<MonoBehaviour>().ToList())
						Send(script, message, other);
		}

		internal static List<GameObject> Scene()
		{
			return objects.Where(g => g.inScene && g.activeInHierarchy).ToList();
		}

		static List<MonoBehaviour> Scripts()
		{
			return Scene().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(s => s.enabled).ToList();
		}

		static void StartScripts()
		{
			// A Start that creates objects gets their Start run too, before the frame goes on.
			List<MonoBehaviour> waiting;
			while ((waiting = Scripts().Where(s => !s.started).ToList()).Count > 0)
				foreach (var script in waiting)
				{
					script.started = true;
					Send(script, "Start");
				}
		}

		static void CallScripts(string message)
		{
			foreach (var script in Scripts())
				if (script.started && script.enabled && !script.destroyed && script.gameObject.activeInHierarchy)
					Send(script, message);
		}

		internal static void Send(MonoBehaviour script, string message, params object[] arguments)
		{
			var method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null && method.GetParameters().Length == arguments.Length)
				method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, arguments, null);
		}

		static void Kill(Object obj)
		{
			if (obj.destroyed)
				return;
			obj.destroyed = true;
			if (obj is GameObject g)
			{
				foreach (var child in g.transform.children.ToList())
					Kill(child.gameObject);
				g.transform.SetParent(null);
				foreach (var component in g.components)
					component.destroyed = true;
				objects.Remove(g);
			}
			else if (obj is Component c)
				c.gameObject.components.Remove(c);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var coroutine = new Coroutine { owner = owner, routine = routine };
			coroutine.Advance();
			if (!coroutine.done)
				routines.Add(coroutine);
			return coroutine;
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>A running coroutine: resumed after its WaitForSeconds in scaled time, or after a frame; it ends with its script.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double due;
		internal int frame;
		internal bool done;

		internal void Step()
		{
			if (done || !owner)
				done = true;
			else if (frame != Engine.frameCount && Engine.time + 1e-6 >= due)
				Advance();
		}

		internal void Advance()
		{
			frame = Engine.frameCount;
			if (!routine.MoveNext())
				done = true;
			else
				due = routine.Current is WaitForSeconds wait ? Engine.time + wait.seconds : 0;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float time { get { return (float)Engine.time; } }
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode { E = 101, P = 112 }

	/// <summary>Answers what the example or a test fed in: an axis holds until changed, a press is down for the next frame only.</summary>
	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<object> fed = new HashSet<object>(), down = new HashSet<object>();

		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float value) ? value : 0; }
		public static bool GetButtonDown(string buttonName) { return down.Contains(buttonName); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
		public static void Press(string buttonName) { fed.Add(buttonName); }
		public static void Press(KeyCode key) { fed.Add(key); }

		internal static void NextFrame()
		{
			down.UnionWith(fed);
			fed.Clear();
		}

		internal static void EndFrame() { down.Clear(); }

		internal static void Reset()
		{
			axes.Clear();
			fed.Clear();
			down.Clear();
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";

		/// <summary>Takes effect at the end of the frame: every object not kept by DontDestroyOnLoad leaves the scene.</summary>
		public static void LoadLevel(string name) { Engine.levelToLoad = name; }

		public static void Quit() { Engine.hasQuit = true; }
	}

	public static class Screen
	{
		public static int width { get { return 1920; } }
		public static int height { get { return 1080; } }
	}

	/// <summary>Saves kept in a plain text file beside the program, one key=value a line.</summary>
	public static class PlayerPrefs
	{
		static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, int> saved;

		static Dictionary<string, int> Values
		{
			get
			{
				if (saved == null)
					saved = File.Exists(file)
						? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
						: new Dictionary<string, int>();
				return saved;
			}
		}

		public static int GetInt(string key) { return Values.TryGetValue(key, out int value) ? value : 0; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}

		static void Save() { File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value)); }
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		/// <summary>The upper bound is left out.</summary>
		public static int Range(int minInclusive, int maxExclusive)
		{
			return minInclusive < maxExclusive ? generator.Next(minInclusive, maxExclusive) : minInclusive;
		}
	}
}
