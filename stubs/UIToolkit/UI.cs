// A replacement of the UIToolkit library, written from GUIs.cs's calls: no drawing and no atlas (sizes are placeholders).
using System.Collections.Generic;
using UnityEngine;

public class UI : MonoBehaviour {
	public static UI instance;
	public static bool isHD = false;
	public int maxWidthOrHeightForHD = 2048;
	public int maxWidthOrHeightForSD = 960;
	public List<UIObject> objects = new List<UIObject>();

	void Awake () {
		instance = this;
	}
}

public class UIToolkit : MonoBehaviour {
	public UISprite addSprite (string filename, int xPos, int yPos, int depth) {
		return new UISprite { imageName = filename, position = new Vector3(xPos, -yPos, depth) };
	}
}
