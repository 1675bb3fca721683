// A plain stand-in of the Unity engine for running the game's scripts headless (no drawing, no sound output, no real physics).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {

public static class Engine {
	public static float step = 0.02f;
	public static Action<int> sceneBuilder;
	public static bool quit;
	public static readonly List<GameObject> objects = new List<GameObject>();
	internal static List<Coroutine> routines = new List<Coroutine>();
	internal static bool building;
	internal static int pending = -1, frame;
	static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
	static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

	public static void Reset () {
		foreach (GameObject g in objects.ToArray())
			if (g)
				Object.DestroyImmediate(g);
		objects.Clear();
		routines.Clear();
		touching.Clear();
		Input.held.Clear();
		PlayerPrefs.cache = null;
		building = quit = Application.isLoadingLevel = false;
		pending = -1;
		Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0;
		Time.timeScale = 1;
		Screen.width = 480;
		Screen.height = 800;
	}

	public static void LoadScene (int n) {
		foreach (GameObject g in objects.ToArray())
			if (g && g.transform.parent == null && !g.keep)
				Object.DestroyImmediate(g);
		building = true;
		if (sceneBuilder != null)
			sceneBuilder(n);
		building = false;
		foreach (GameObject g in objects.ToArray())
			g.Wake(false);
	}

	public static void Frame () {
		frame++;
		Time.deltaTime = step * Time.timeScale;
		Time.time += Time.deltaTime;
		// Advances by the fixed step each frame regardless of timeScale, unlike Unity, where this
		// follows the real clock.
		Time.realtimeSinceStartup += step;
		Physics();
		foreach (Behaviour b in Behaviours())
			if (b && b.enabled && !b.started && b.gameObject.activeInHierarchy) {
				b.started = true;
				Call(b, "Start");
			}
		List<Behaviour> all = Behaviours().FindAll(b => b.started && b.enabled && b.gameObject.activeInHierarchy);
		foreach (Behaviour b in all)
			if (b && b.enabled && b.gameObject.activeInHierarchy)
				Call(b, "Update");
		Sweep();
		foreach (Coroutine c in routines.ToArray())
			if (!c.done && c.frame < frame && (c.wait == null || c.wait.done) && Time.time >= c.until)
				Step(c);
		routines.RemoveAll(c => c.done);
		if (pending >= 0) {
			int n = pending;
			pending = -1;
			LoadScene(n);
			Application.isLoadingLevel = false;
		}
	}

	public static void Run (float seconds) {
		for (int i = (int)Math.Round(seconds / step); i > 0 && !quit; i--)
			Frame();
	}

	static List<Behaviour> Behaviours () {
		List<Behaviour> l = new List<Behaviour>();
		foreach (GameObject g in objects)
			foreach (Component c in g.comps)
				if (c is Behaviour b)
					l.Add(b);
		return l;
	}

	/// <summary>
	/// Only sphere colliders are tested, by comparing centre distance with the summed radii, and
	/// both objects get OnCollisionEnter with no rigidbody needed. Unity's physics needs a
	/// rigidbody and handles every collider shape.
	/// </summary>
	static void Physics () {
		List<SphereCollider> l = new List<SphereCollider>();
		foreach (GameObject g in objects)
			if (g.activeInHierarchy)
				foreach (Component c in g.comps)
					if (c is SphereCollider s)
						l.Add(s);
		HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
		List<(Collider, Collider)> hits = new List<(Collider, Collider)>();
		for (int i = 0; i < l.Count; i++)
			for (int j = i + 1; j < l.Count; j++)
				if (Vector3.Distance(l[i].transform.position, l[j].transform.position) <= l[i].radius + l[j].radius) {
					now.Add((l[i], l[j]));
					if (!touching.Contains((l[i], l[j])))
						hits.Add((l[i], l[j]));
				}
		touching = now;
		foreach ((Collider a, Collider b) in hits) {
			Hit(a, b);
			Hit(b, a);
		}
	}

	static void Hit (Collider a, Collider b) {
		if (!a)
			return;
		Collision c = new Collision { collider = b };
		foreach (Component m in a.gameObject.comps.ToArray())
			if (m is Behaviour && m)
				Call(m, "OnCollisionEnter", c);
	}

	internal static void Sweep () {
		foreach (Coroutine c in routines)
			if (!c.owner || !c.owner.gameObject.activeInHierarchy)
				c.done = true;
	}

	internal static void Step (Coroutine c) {
		try {
			while (c.stack.Count > 0 && !c.done) {
				IEnumerator e = c.stack.Peek();
				if (!e.MoveNext()) {
					c.stack.Pop();
					continue;
				}
				if (e.Current is IEnumerator inner) {
					c.stack.Push(inner);
					continue;
				}
				if (e.Current is WaitForSeconds w)
					c.until = Time.time + w.seconds;
				c.wait = e.Current as Coroutine;
				c.frame = frame;
				return;
			}
		} catch (Exception x) { Log(x); }
		c.done = true;
	}

	internal static MethodInfo Find (Type type, string name) {
		MethodInfo m;
		if (methods.TryGetValue((type, name), out m))
			return m;
		for (Type t = type; m == null && t != typeof(Component); t = t.BaseType)
			foreach (MethodInfo i in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if (i.Name == name && i.GetParameters().Length <= 1 && m == null)
					m = i;
		return methods[(type, name)] = m;
	}

	internal static void Call (Component c, string name, object arg = null) {
		MethodInfo m = Find(c.GetType(), name);
		if (m == null)
			return;
		object[] args = new object[m.GetParameters().Length];
		if (args.Length > 0)
			args[0] = arg;
		try {
			m.Invoke(c, args);
		} catch (Exception e) { Log(e); }
	}

	static void Log (Exception e) {
		if (e is TargetInvocationException && e.InnerException != null)
			e = e.InnerException;
		Console.WriteLine(e.GetType().Name + ": " + e.Message);
	}
}

public class Coroutine {
	internal MonoBehaviour owner;
	internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
	internal Coroutine wait;
	internal float until;
	internal int frame;
	internal bool done;
	internal Coroutine () {}
}

public class WaitForSeconds {
	internal float seconds;
	public WaitForSeconds (float seconds) { this.seconds = seconds; }
}

public static class Time {
	public static float deltaTime { get; internal set; }
	public static float time { get; internal set; }
	public static float realtimeSinceStartup { get; internal set; }
	public static float timeScale { get; set; } = 1;
}

public static class Screen {
	/// <summary>
	/// Fixed, settable sizes, unlike Unity, where these report the real screen.
	/// </summary>
	public static int width = 480, height = 800;
}

public static class Input {
	public static List<string> held = new List<string>();
	public static bool GetKey (string name) { return held.Contains(name); }
}

public static class Application {
	public static bool isLoadingLevel { get; internal set; }

	public static string persistentDataPath {
		get {
			string p = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
			if (string.IsNullOrEmpty(p))
				p = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "EscapeFromHell");
			Directory.CreateDirectory(p);
			return p;
		}
	}

	public static void LoadLevel (int n) {
		Engine.pending = n;
		isLoadingLevel = true;
	}

	public static void Quit () {
		Console.WriteLine("Application.Quit");
		Engine.quit = true;
	}

	/// <summary>
	/// Prints the address instead of opening it as Unity does.
	/// </summary>
	public static void OpenURL (string url) { Console.WriteLine("Application.OpenURL " + url); }
}

public static class Debug {
	public static void Log (object message) { Console.WriteLine(message); }
}

}
