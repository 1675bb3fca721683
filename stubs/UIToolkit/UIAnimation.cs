// A replacement of the UIToolkit library, written from GUIs.cs's calls: no drawing and no atlas (sizes are placeholders).
using System;
using System.Collections;
using UnityEngine;

public class UIAnimation {
	public bool autoreverse = false;
	public Action onComplete;
	bool running = true;

	internal UIAnimation (float duration, Func<float,float> ease, Action<float> apply) {
		UI.instance.StartCoroutine(run(duration, ease, apply));
	}

	// real time, so it runs while the game is paused; 1 ms of slack for the float clock's drift
	IEnumerator run (float duration, Func<float,float> ease, Action<float> apply) {
		float start = Time.realtimeSinceStartup;
		bool back = false;
		while (true) {
			yield return null;
			float e = Time.realtimeSinceStartup - start;
			float t = e + 0.001f >= duration ? 1 : Mathf.Clamp01(e / duration);
			apply(ease(back ? 1 - t : t));
			if (t < 1)
				continue;
			if (back || !autoreverse)
				break;
			back = true;
			start += duration;
		}
		running = false;
		if (onComplete != null)
			onComplete();
	}

	public IEnumerator chain () {
		while (running)
			yield return null;
	}
}

public static class Easing {
	public static class Linear {
		public static float easeIn (float t) { return t; }
		public static float easeOut (float t) { return t; }
		public static float easeInOut (float t) { return t; }
	}

	public static class Quintic {
		public static float easeIn (float t) { return t * t * t * t * t; }
		public static float easeOut (float t) { t -= 1; return t * t * t * t * t + 1; }
		public static float easeInOut (float t) {
			if (t < 0.5f)
				return 16 * t * t * t * t * t;
			t -= 1;
			return 16 * t * t * t * t * t + 1;
		}
	}

	public static class Bounce {
		public static float easeIn (float t) { return 1 - easeOut(1 - t); }
		public static float easeOut (float t) {
			if (t < 1 / 2.75f)
				return 7.5625f * t * t;
			if (t < 2 / 2.75f) {
				t -= 1.5f / 2.75f;
				return 7.5625f * t * t + 0.75f;
			}
			if (t < 2.5f / 2.75f) {
				t -= 2.25f / 2.75f;
				return 7.5625f * t * t + 0.9375f;
			}
			t -= 2.625f / 2.75f;
			return 7.5625f * t * t + 0.984375f;
		}
		public static float easeInOut (float t) {
			return t < 0.5f ? easeIn(t * 2) * 0.5f : easeOut(t * 2 - 1) * 0.5f + 0.5f;
		}
	}

	public static class Sinusoidal {
		public static float easeIn (float t) { return 1 - (float)Math.Cos(t * Math.PI / 2); }
		public static float easeOut (float t) { return (float)Math.Sin(t * Math.PI / 2); }
		public static float easeInOut (float t) { return -0.5f * ((float)Math.Cos(Math.PI * t) - 1); }
	}
}
