// A plain stand-in of the Unity engine for running the game's scripts headless (no drawing, no sound output, no real physics).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

public class Object {
	public string name;
	internal bool dead;
	public static implicit operator bool (Object o) { return o != null && !o.dead; }

	public static void DestroyImmediate (Object o) {
		if (!o || o is Transform)
			return;
		if (o is GameObject g) {
			foreach (Transform t in g.transform.kids.ToArray())
				DestroyImmediate(t.gameObject);
			if (g.transform.p != null)
				g.transform.p.kids.Remove(g.transform);
			foreach (Component c in g.comps)
				c.dead = true;
			Engine.objects.Remove(g);
		} else {
			((Component)o).gameObject.comps.Remove((Component)o);
		}
		o.dead = true;
		Engine.Sweep();
	}

	public static void DontDestroyOnLoad (Object o) {
		GameObject g = o is Component c ? c.gameObject : o as GameObject;
		if (!g)
			return;
		while (g.transform.p != null)
			g = g.transform.p.gameObject;
		g.keep = true;
	}

	public static T Instantiate<T> (T original) where T : Object {
		return (T)Instantiate((Object)original);
	}

	public static Object Instantiate (Object original) {
		GameObject g = original is Component c ? c.gameObject : (GameObject)original;
		Dictionary<Object, Object> map = new Dictionary<Object, Object>();
		GameObject n = Copy(g, map);
		n.name = g.name + "(Clone)";
		n.transform.local = g.transform.position;
		foreach (KeyValuePair<Object, Object> p in map) {
			if (!(p.Key is Component from) || from is Transform)
				continue;
			Component to = (Component)p.Value;
			// Every declared field is copied, private ones included, unlike Unity, which clones
			// only serialized fields. References into the copied hierarchy are redirected to the
			// copies.
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(to, Remap(f.GetValue(from), map));
			if (from is Behaviour b)
				((Behaviour)to).enabled = b.enabled;
			to.Cloned();
		}
		n.Wake(true);
		return map[original];
	}

	static GameObject Copy (GameObject s, Dictionary<Object, Object> map) {
		GameObject n = new GameObject(s.name) { tag = s.tag, active = s.active };
		map[s] = n;
		map[s.transform] = n.transform;
		n.transform.local = s.transform.local;
		n.transform.rotation = s.transform.rotation;
		foreach (Component c in s.comps) {
			if (c is Transform)
				continue;
			Component d = (Component)Activator.CreateInstance(c.GetType(), true);
			n.Add(d);
			map[c] = d;
		}
		foreach (Transform t in s.transform.kids) {
			Transform k = Copy(t.gameObject, map).transform;
			k.p = n.transform;
			n.transform.kids.Add(k);
		}
		return n;
	}

	static object Remap (object v, Dictionary<Object, Object> map) {
		if (v is Object o && map.ContainsKey(o))
			return map[o];
		if (v is Array a) {
			a = (Array)a.Clone();
			for (int i = 0; i < a.Length; i++)
				a.SetValue(Remap(a.GetValue(i), map), i);
			return a;
		}
		return v;
	}
}

public class GameObject : Object {
	public string tag = "Untagged";
	internal bool active = true, keep;
	internal List<Component> comps = new List<Component>();

	public GameObject (string name) {
		this.name = name;
		transform = new Transform();
		Add(transform);
		Engine.objects.Add(this);
	}

	public Transform transform { get; private set; }
	public bool activeInHierarchy { get { return active && (transform.p == null || transform.p.gameObject.activeInHierarchy); } }
	public Animation animation { get { return GetComponent<Animation>(); } }

	public void SetActive (bool value) {
		active = value;
		Changed();
	}

	public void SetActiveRecursively (bool value) {
		Set(this, value);
		Changed();
	}

	static void Set (GameObject g, bool value) {
		g.active = value;
		foreach (Transform t in g.transform.kids)
			Set(t.gameObject, value);
	}

	public T AddComponent<T> () where T : Component, new() {
		T c = new T();
		Add(c);
		Wake(false);
		return c;
	}

	public T GetComponent<T> () {
		foreach (Component c in comps)
			if (c is T t)
				return t;
		return default(T);
	}

	/// <summary>
	/// A tag that is not defined gives null here, unlike Unity, which throws.
	/// </summary>
	public static GameObject FindWithTag (string tag) {
		foreach (GameObject g in Engine.objects)
			if (g.tag == tag && g.activeInHierarchy)
				return g;
		return null;
	}

	/// <summary>
	/// A missing receiver passes silently here, while Unity by default logs an error when no
	/// component has the method.
	/// </summary>
	public void SendMessage (string methodName, object value) {
		foreach (Component c in comps.ToArray())
			if (c)
				Engine.Call(c, methodName, value);
	}

	internal void Add (Component c) {
		c.gameObject = this;
		comps.Add(c);
	}

	internal void Changed () {
		Wake(true);
		Engine.Sweep();
	}

	internal void Wake (bool deep) {
		if (Engine.building || !activeInHierarchy)
			return;
		foreach (Component c in comps.ToArray()) {
			if (c is Behaviour b && !b.awoke && b && activeInHierarchy) {
				b.awoke = true;
				Engine.Call(b, "Awake");
			}
		}
		if (deep)
			foreach (Transform t in transform.kids.ToArray())
				t.gameObject.Wake(true);
	}
}

public class Component : Object {
	public GameObject gameObject { get; internal set; }
	public Transform transform { get { return gameObject.transform; } }
	public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
	public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	public Animation animation { get { return GetComponent<Animation>(); } }
	public Renderer renderer { get { return GetComponent<Renderer>(); } }
	public T GetComponent<T> () { return gameObject.GetComponent<T>(); }
	internal virtual void Cloned () {}
}

public class Behaviour : Component {
	public bool enabled = true;
	internal bool awoke, started;
}

public class MonoBehaviour : Behaviour {
	public Coroutine StartCoroutine (IEnumerator routine) {
		Coroutine c = new Coroutine { owner = this };
		c.stack.Push(routine);
		Engine.routines.Add(c);
		Engine.Step(c);
		return c;
	}

	public Coroutine StartCoroutine (string methodName) {
		MethodInfo m = Engine.Find(GetType(), methodName);
		return StartCoroutine(m == null ? null : (IEnumerator)m.Invoke(this, new object[m.GetParameters().Length]));
	}

	public void StopAllCoroutines () {
		foreach (Coroutine c in Engine.routines)
			if (c.owner == this)
				c.done = true;
	}

	public static void print (object message) { Console.WriteLine(message); }
}

public class Transform : Component {
	public Quaternion rotation = Quaternion.identity;
	internal Vector3 local;
	internal Transform p;
	internal List<Transform> kids = new List<Transform>();

	public Vector3 position {
		// Parent rotation is ignored: world position is the parent position plus the local offset.
		// Unity also rotates and scales the offset.
		get { return p == null ? local : p.position + local; }
		set { local = p == null ? value : value - p.position; }
	}

	public Transform parent {
		get { return p; }
		set {
			Vector3 w = position;
			if (p != null)
				p.kids.Remove(this);
			p = value;
			if (p != null)
				p.kids.Add(this);
			position = w;
			gameObject.Changed();
		}
	}

	public Vector3 forward { get { return rotation * Vector3.forward; } }
	public Vector3 up { get { return rotation * Vector3.up; } }
	public Transform GetChild (int index) { return kids[index]; }
}

}
