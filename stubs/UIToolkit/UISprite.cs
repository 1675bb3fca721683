// A replacement of the UIToolkit library, written from GUIs.cs's calls: no drawing and no atlas (sizes are placeholders).
using System;
using UnityEngine;

public class UISprite : UIObject {
	public string imageName;

	internal UISprite () {}

	public void setSize (float width, float height) {
		w = width;
		h = height;
	}

	public void destroy () {
		dead = true;
		if (UI.instance)
			UI.instance.objects.Remove(this);
	}
}

public class UITouchableSprite : UISprite {
	public bool disabled;
	public UIEdgeOffsets highlightedTouchOffsets;

	internal UITouchableSprite () {}

	public void onTouchBegan () {
		if (!hidden && !disabled)
			touched(true);
	}

	public void onTouchEnded () {
		if (!hidden && !disabled)
			touched(false);
	}

	internal virtual void touched (bool began) {}
}

public class UIButton : UITouchableSprite {
	public event Action<UIButton> onTouchDown;
	public event Action<UIButton> onTouchUpInside;

	UIButton () {}

	public static UIButton create (UIToolkit manager, string filename, string highlightedFilename, int xPos, int yPos) {
		return create(manager, filename, highlightedFilename, xPos, yPos, 1);
	}

	public static UIButton create (UIToolkit manager, string filename, string highlightedFilename, int xPos, int yPos, int depth) {
		return new UIButton { imageName = filename, position = new Vector3(xPos, -yPos, depth) };
	}

	/// <summary>
	/// Every touch end fires onTouchUpInside here. In UIToolkit it fires only when the touch ends
	/// inside the button's touch frame.
	/// </summary>
	internal override void touched (bool began) {
		Action<UIButton> e = began ? onTouchDown : onTouchUpInside;
		if (e != null)
			e(this);
	}
}

public class UIToggleButton : UITouchableSprite {
	public bool selected;
	public event Action<UIToggleButton, bool> onToggle;

	UIToggleButton () {}

	public static UIToggleButton create (UIToolkit manager, string filename, string selectedFilename, string highlightedFilename, int xPos, int yPos, int depth) {
		return new UIToggleButton { imageName = filename, position = new Vector3(xPos, -yPos, depth) };
	}

	internal override void touched (bool began) {
		if (began)
			return;
		selected = !selected;
		if (onToggle != null)
			onToggle(this, selected);
	}
}

public struct UIEdgeOffsets {
	public int top, left, bottom, right;

	public UIEdgeOffsets (int offset) {
		top = left = bottom = right = offset;
	}
}
