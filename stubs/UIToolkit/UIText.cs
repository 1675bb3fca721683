// A replacement of the UIToolkit library, written from GUIs.cs's calls: no drawing and no atlas (sizes are placeholders).
using UnityEngine;

public enum UITextAlignMode { Left, Center, Right }
public enum UITextVerticalAlignMode { Top, Middle, Bottom }

public class UIText {
	public UIText (UIToolkit manager, string fontFilename, string textureFilename) {}

	/// <summary>
	/// Both align modes are ignored here, so the given point is always the text's corner. UIToolkit
	/// shifts the text by its horizontal and vertical alignment.
	/// </summary>
	public UITextInstance addTextInstance (string text, float xPos, float yPos, float scale, int depth, Color color, UITextAlignMode alignMode, UITextVerticalAlignMode verticalAlignMode) {
		return new UITextInstance(text, scale) { position = new Vector3(xPos, -yPos, depth), color = color };
	}
}

public class UITextInstance : UIObject {
	public string text;
	float scale;

	internal UITextInstance (string text, float scale) {
		this.text = text;
		this.scale = scale;
	}

	public override float width {
		get {
			int n = 0;
			foreach (string line in (text ?? "").Split('\n'))
				n = Mathf.Max(n, line.Length);
			return n * 10 * scale * Mathf.Abs(localScale.x);
		}
	}

	public override float height {
		get { return (text ?? "").Split('\n').Length * 16 * scale * Mathf.Abs(localScale.y); }
	}
}
