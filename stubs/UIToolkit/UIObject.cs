// A replacement of the UIToolkit library, written from GUIs.cs's calls: no drawing and no atlas (sizes are placeholders).
using System;
using UnityEngine;

public class UIObject {
	public Vector3 localScale = new Vector3(1, 1, 1);
	public Color color = Color.white;
	internal float w = 100, h = 40;
	internal bool dead;
	Vector3 local;
	UIObject parent;
	bool hide, centred;

	internal UIObject () {
		if (UI.instance)
			UI.instance.objects.Add(this);
	}

	public Vector3 position {
		get { return parent != null ? parent.position + local : local; }
		set { local = parent != null ? value - parent.position : value; }
	}

	public UIObject parentUIObject {
		get { return parent; }
		set {
			Vector3 p = position;
			parent = value;
			position = p;
		}
	}

	public bool hidden {
		get { return hide || dead; }
		set { hide = value; }
	}

	public virtual float width {
		get { return w * Mathf.Abs(localScale.x); }
	}

	public virtual float height {
		get { return h * Mathf.Abs(localScale.y); }
	}

	public void centerize () {
		centred = true;
	}

	// puts the point (ax, ay) of this object (0..1 from its left and top) at (fx, fy) of the parent or screen, plus dx, dy pixels
	void place (float fx, float fy, float ax, float ay, float dx = 0, float dy = 0) {
		float x = 0, y = 0, pw = Screen.width, ph = Screen.height;
		UIObject p = parent;
		if (p != null) {
			pw = p.width;
			ph = p.height;
			x = p.position.x - (p.centred ? pw / 2 : 0);
			y = p.position.y + (p.centred ? ph / 2 : 0);
		}
		x += fx * pw + dx - ax * width;
		y -= fy * ph + dy - ay * height;
		if (centred) {
			x += width / 2;
			y -= height / 2;
		}
		position = new Vector3(x, y, position.z);
	}

	public void positionCenter () {
		place(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public void positionFromTop (float percentFromTop) {
		place(0.5f, percentFromTop, 0.5f, 0);
	}

	public void positionFromBottom (float percentFromBottom) {
		place(0.5f, 1 - percentFromBottom, 0.5f, 1);
	}

	public void positionFromLeft (float percentFromLeft) {
		place(percentFromLeft, 0.5f, 0, 0.5f);
	}

	public void positionFromTopLeft (float top, float left) {
		place(left, top, 0, 0);
	}

	public void positionFromTopRight (float top, float right) {
		place(1 - right, top, 1, 0);
	}

	public void positionFromBottomLeft (float bottom, float left) {
		place(left, 1 - bottom, 0, 1);
	}

	public void positionFromBottomRight (float bottom, float right) {
		place(1 - right, 1 - bottom, 1, 1);
	}

	public void pixelsFromTopRight (int top, int right) {
		place(1, 0, 1, 0, -right, top);
	}

	public UIAnimation alphaTo (float duration, float target, Func<float,float> ease) {
		float from = color.a;
		return new UIAnimation(duration, ease, t => {
			Color c = color;
			color = new Color(c.r, c.g, c.b, from + (target - from) * t);
		});
	}

	public UIAnimation colorTo (float duration, Color target, Func<float,float> ease) {
		Color from = color;
		return new UIAnimation(duration, ease, t => color = Color.Lerp(from, target, t));
	}

	public UIAnimation positionTo (float duration, Vector3 target, Func<float,float> ease) {
		Vector3 from = position;
		return new UIAnimation(duration, ease, t => position = from + (target - from) * t);
	}

	public UIAnimation positionFrom (float duration, Vector3 start, Func<float,float> ease) {
		Vector3 target = position;
		position = start;
		return positionTo(duration, target, ease);
	}
}
