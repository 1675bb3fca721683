// The start: plays Unity's part for Escape From Hell. It builds the scenes (Scenes.cs), runs frames by simulated time and
// takes one command a line on standard input as the player's finger; what the game logs is printed as it happens.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Program {
	/// <summary>
	/// Runs commands until input ends or the game calls Application.Quit, which sets Engine.quit.
	/// </summary>
	static void Main (string[] args) {
		Start(args);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			Command(line);
		}
	}

	/// <summary>
	/// Options are read in pairs, and a trailing option without a value is skipped by the loop
	/// bound. The engine is reset first, so a restart leaves no objects, coroutines or held keys
	/// behind.
	/// </summary>
	public static void Start (string[] args) {
		Engine.Reset();
		Scenes.scoresUrl = null;
		Scenes.playerName = "";
		for (int i = 0; i + 1 < args.Length; i += 2) {
			if (args[i] == "--scores") {
				// Scenes appends a URL path that starts with '/', so a trailing slash here would
				// double it.
				Scenes.scoresUrl = args[i + 1].TrimEnd('/');
			} else if (args[i] == "--name") {
				Scenes.playerName = args[i + 1];
			} else {
				Console.WriteLine("unknown option: " + args[i]);
			}
		}
		Engine.sceneBuilder = Scenes.Build;
		Engine.LoadScene(1);
	}

	public static void Command (string line) {
		// Runs of spaces collapse, so "tap  play" still splits into two words.
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return;
		}
		string what = words[0];
		try {
			// Invariant culture lets "0.5" parse in any locale. Engine.Run turns the seconds into
			// whole frames: 1 second at the 0.02 step is 50 frames.
			if (what == "wait" && words.Length == 2) {
				Engine.Run(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture));
			} else if ((what == "tap" || what == "down" || what == "up") && words.Length >= 2) {
				// The optional third word picks the n-th matching button, counting from 1. A
				// non-number throws FormatException, which is reported below as an unknown
				// command.
				Touch(what, words[1], words.Length > 2 ? int.Parse(words[2]) : 1);
			} else if (what == "key" && words.Length == 2) {
				// The key is held for exactly one frame, so Input.GetKey is true in a single round
				// of Update calls.
				Input.held.Add(words[1]);
				Engine.Frame();
				Input.held.Remove(words[1]);
			} else if (what == "screen" && words.Length == 1) {
				ShowScreen();
			} else {
				Console.WriteLine("unknown command: " + line.Trim());
			}
		} catch (FormatException) {
			Console.WriteLine("unknown command: " + line.Trim());
		}
	}

	/// <summary>
	/// Counts only shown, enabled buttons with that image name, in the UI's own order, so "tap x 2"
	/// means the second such button at this moment.
	/// </summary>
	static void Touch (string what, string image, int n) {
		List<UITouchableSprite> shown = new List<UITouchableSprite>();
		if (UI.instance) {
			foreach (UIObject obj in UI.instance.objects) {
				UITouchableSprite button = obj as UITouchableSprite;
				if (button != null && !button.hidden && !button.disabled && button.imageName == image) {
					shown.Add(button);
				}
			}
		}
		if (n < 1 || n > shown.Count) {
			Console.WriteLine("nothing to " + what + ": " + image + " " + n);
			return;
		}
		try {
			// down sends only the touch start, up only the touch end, and tap sends both.
			if (what != "up") {
				shown[n - 1].onTouchBegan();
			}
			if (what != "down") {
				shown[n - 1].onTouchEnded();
			}
		} catch (Exception e) {
			Console.WriteLine(e.GetType().Name + ": " + e.Message);
		}
	}

	static void ShowScreen () {
		if (UI.instance) {
			foreach (UIObject obj in UI.instance.objects) {
				if (obj.hidden) {
					continue;
				}
				string alpha = " alpha " + obj.color.a.ToString("0.00");
				UITextInstance text = obj as UITextInstance;
				UIToggleButton toggle = obj as UIToggleButton;
				UITouchableSprite button = obj as UITouchableSprite;
				if (text != null) {
					Console.WriteLine("text \"" + text.text.Replace("\n", " | ") + "\"" + alpha);
				} else if (button != null) {
					// An object prints as a toggle only when it is also a UITouchableSprite;
					// anything else falls through to the UISprite cast.
					Console.WriteLine((toggle != null ? "toggle " : "button ") + button.imageName + alpha
						+ (toggle != null && toggle.selected ? " selected" : "") + (button.disabled ? " disabled" : ""));
				} else {
					Console.WriteLine("sprite " + ((UISprite)obj).imageName + alpha);
				}
			}
		}
		GameObject controlls = GameObject.FindWithTag("Controlls");
		if (controlls) {
			AudioSource audio = controlls.GetComponent<AudioSource>();
			// Shows the playing clip, or the assigned clip when the source is stopped.
			AudioClip clip = audio.playing ? audio.playing : audio.clip;
			Console.WriteLine("music: " + (clip ? clip.name : "none") + ", " + (audio.playing ? "playing" : "stopped")
				+ ", pitch " + audio.pitch.ToString("0.00"));
		}
		// scene 2: what the renderer would draw of the run
		GameObject manager = GameObject.FindWithTag("GameManager");
		// Only scene 2 has a GameManager, so the menu's output ends here.
		if (!manager) {
			return;
		}
		Console.WriteLine("player" + Position(GameObject.FindWithTag("Player")));
		foreach (GameObject obj in Engine.objects) {
			Enemy enemyScr = obj.GetComponent<Enemy>();
			// The template built in Scenes.Game is inactive, so it is skipped and only active
			// objects carrying Enemy are printed.
			if (enemyScr && obj.activeInHierarchy) {
				// The type shown is the name of the first active entry of Enemies.
				GameObject shown = Array.Find(enemyScr.Enemies, child => child.activeInHierarchy);
				Console.WriteLine("enemy " + obj.tag + " " + shown.name + Position(obj));
			}
		}
		FXs fxScr = manager.GetComponent<FXs>();
		Console.WriteLine("gates head: idle speed " + fxScr.gatesHead.animation["idle"].speed.ToString("0.00"));
	}

	static string Position (GameObject obj) {
		Vector3 p = obj.transform.position;
		return " at x " + p.x.ToString("0.00") + ", y " + p.y.ToString("0.00") + ", z " + p.z.ToString("0.00");
	}
}
