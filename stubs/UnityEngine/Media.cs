// A plain stand-in of the Unity engine for running the game's scripts headless (no drawing, no sound output, no real physics).
using System;
using System.Collections.Generic;

namespace UnityEngine {

public class AudioClip : Object {
	public AudioClip (string name) { this.name = name; }
}

public class AudioSource : Behaviour {
	public AudioClip clip, playing;
	public float pitch = 1;
	public void Play () { playing = clip; }
	public void Stop () { playing = null; }
	/// <summary>
	/// Replaces the tracked clip and plays nothing. In Unity, a one-shot plays over the current
	/// clip without changing what the source is playing.
	/// </summary>
	public void PlayOneShot (AudioClip clip, float volumeScale) { playing = clip; }
}

public class AnimationClip : Object {
}

public enum WrapMode { Default, Once, Loop, PingPong, ClampForever }

public class AnimationState {
	public float speed = 1;
	public WrapMode wrapMode;
	public string name;
}

public class Animation : Behaviour {
	Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

	public AnimationState this[string name] {
		get {
			AnimationState s;
			states.TryGetValue(name, out s);
			return s;
		}
	}

	public void AddClip (AnimationClip clip, string newName) {
		states[newName] = new AnimationState { name = newName };
	}

	public bool Play (string name) {
		return states.ContainsKey(name);
	}

	internal override void Cloned () {
		Dictionary<string, AnimationState> old = states;
		states = new Dictionary<string, AnimationState>();
		foreach (AnimationState s in old.Values)
			states[s.name] = new AnimationState { name = s.name, speed = s.speed, wrapMode = s.wrapMode };
	}
}

public class ParticleSystem : Component {
	public bool isPlaying { get; private set; }
	public void Play () { isPlaying = true; }
}

public class Material {
	public Color color = Color.white;
}

public class Renderer : Component {
	public Material material = new Material();

	internal override void Cloned () {
		if (material != null)
			material = new Material { color = material.color };
	}
}

public class Camera : Behaviour {
	public static Camera main {
		get {
			GameObject g = GameObject.FindWithTag("MainCamera");
			return g ? g.GetComponent<Camera>() : null;
		}
	}
}

public class Collider : Component {
}

public class SphereCollider : Collider {
	public float radius = 0.5f;
}

public class Collision {
	public Collider collider;
}

}
