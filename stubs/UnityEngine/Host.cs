// Stand-in for the Unity engine: not the engine, only enough of it for the game's scripts to run.
// Host is the stand-in's own: it runs frames and sets the pointer and the screen, as the engine's
// player loop would. There is no physics: a host delivers collisions with SendMessage.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Host
	{
		internal struct Invocation
		{
			public MonoBehaviour target;
			public string method;
			public float time;
		}

		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		// What Application.Quit and Application.OpenURL were asked for.
		public static bool quitRequested;
		public static string openedURL;

		// Runs one frame: Start where due, FixedUpdate, Update, due Invokes, LateUpdate, OnGUI, destroys.
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Input.NextFrame();
			var behaviours = new List<MonoBehaviour>();
			foreach (var go in GameObject.all)
				foreach (var c in go.components)
					if (c is MonoBehaviour) behaviours.Add((MonoBehaviour)c);
			foreach (var b in behaviours)
			{
				if (!Live(b) || b.started) continue;
				b.started = true;
				Call(b, "Start", null);
			}
			Each(behaviours, "FixedUpdate");
			Each(behaviours, "Update");
			for (int i; (i = invokes.FindIndex(v => v.time <= Time.time)) >= 0; )
			{
				var due = invokes[i];
				invokes.RemoveAt(i);
				if (due.target) Call(due.target, due.method, null);
			}
			Each(behaviours, "LateUpdate");
			Each(behaviours, "OnGUI");
			while (destroyQueue.Count > 0)
			{
				var queued = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (var o in queued) o.DestroyNow();
			}
		}

		public static void Run(float seconds, float deltaTime = 0.02f)
		{
			for (int i = (int)Math.Round(seconds / deltaTime); i > 0; i--) Frame(deltaTime);
		}

		public static void SetPointer(float x, float y, bool held)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.held = held;
		}

		public static void SetScreen(int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
		}

		// Clears the engine's state: every object, invoke, level and input, and the clock.
		public static void Reset()
		{
			foreach (var go in GameObject.all.ToArray()) go.DestroyNow();
			destroyQueue.Clear();
			invokes.Clear();
			Time.time = 0;
			SetPointer(0, 0, false);
			Input.NextFrame();
			SetScreen(1024, 768);
			Application.scenes.Clear();
			Application.loadedLevel = -1;
			Application.loadedLevelName = null;
			quitRequested = false;
			openedURL = null;
		}

		private static bool Live(MonoBehaviour b)
		{
			return b && b.enabled && b.gameObject.activeInHierarchy;
		}

		private static void Each(List<MonoBehaviour> behaviours, string method)
		{
			foreach (var b in behaviours)
				if (Live(b)) Call(b, method, null);
		}

		internal static void Awaken(GameObject go)
		{
			foreach (var c in go.components.ToArray())
			{
				var b = c as MonoBehaviour;
				if (b == null || b.awoken) continue;
				b.awoken = true;
				Call(b, "Awake", null);
			}
			foreach (Transform child in go.transform)
				if (child.gameObject.activeSelf) Awaken(child.gameObject);
		}

		// A message is found by name whatever its access, in the class or its nearest base that declares it.
		internal static void Call(MonoBehaviour target, string method, object value)
		{
			var key = (target.GetType(), method);
			MethodInfo m;
			if (!messages.TryGetValue(key, out m))
			{
				for (var t = key.Item1; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly), x => x.Name == method);
				messages[key] = m;
			}
			if (m == null) return;
			try
			{
				m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float fixedDeltaTime = 0.02f;
	}

	public static class Input
	{
		internal static bool held, wasHeld, down, up;
		public static Vector3 mousePosition { get; internal set; }

		internal static void NextFrame()
		{
			down = held && !wasHeld;
			up = !held && wasHeld;
			wasHeld = held;
		}

		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
	}

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
	}

	public static class Application
	{
		internal static readonly List<string> scenes = new List<string>();
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(int index) { LoadLevel(scenes[index]); }

		// Scenes are not written: a load records the level and clears what is not kept.
		public static void LoadLevel(string name)
		{
			if (!scenes.Contains(name)) scenes.Add(name);
			loadedLevel = scenes.IndexOf(name);
			loadedLevelName = name;
			foreach (var go in GameObject.all.ToArray())
				if (go.transform.parent == null && !go.kept) go.DestroyNow();
		}

		public static void Quit() { Host.quitRequested = true; }

		public static void OpenURL(string url) { Host.openedURL = url; }
	}

	public static class GUI
	{
		// Rects are measured from the screen's top left.
		public static bool Button(Rect position, string text)
		{
			var p = Input.mousePosition;
			float y = Screen.height - p.y;
			return Input.GetMouseButtonDown(0) && p.x >= position.x && p.x < position.x + position.width && y >= position.y && y < position.y + position.height;
		}
	}
}
