// A plain stand-in of the Unity engine for running the game's scripts headless (no drawing, no sound output, no real physics).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace UnityEngine {

public static class PlayerPrefs {
	internal static Dictionary<string, int> cache;
	static string file { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

	static Dictionary<string, int> prefs {
		get {
			if (cache == null) {
				cache = new Dictionary<string, int>();
				if (File.Exists(file))
					foreach (string l in File.ReadAllLines(file)) {
						int i = l.IndexOf('='), v;
						if (i > 0 && int.TryParse(l.Substring(i + 1), out v))
							cache[l.Substring(0, i)] = v;
					}
			}
			return cache;
		}
	}

	public static int GetInt (string key) {
		int v;
		prefs.TryGetValue(key, out v);
		return v;
	}

	/// <summary>
	/// Unlike Unity, which writes prefs to disk on PlayerPrefs.Save or quit, this stub rewrites the
	/// whole file on every call.
	/// </summary>
	public static void SetInt (string key, int value) {
		prefs[key] = value;
		File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
	}

	public static bool HasKey (string key) { return prefs.ContainsKey(key); }
}

public class WWWForm {
	internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
	public void AddField (string name, string value) { fields.Add(new KeyValuePair<string, string>(name, value)); }
	public void AddField (string name, int value) { AddField(name, value.ToString()); }
}

public class WWW {
	static HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(3) };
	public string text = "", error;
	public string data { get { return text; } }
	public WWW (string url) : this(url, null) {}

	/// <summary>
	/// The constructor blocks until the request finishes, unlike Unity's WWW, which downloads in
	/// the background.
	/// </summary>
	public WWW (string url, WWWForm form) {
		try {
			HttpResponseMessage r = form == null ? client.GetAsync(url).GetAwaiter().GetResult()
				: client.PostAsync(url, new FormUrlEncodedContent(form.fields)).GetAwaiter().GetResult();
			if (r.IsSuccessStatusCode)
				text = r.Content.ReadAsStringAsync().GetAwaiter().GetResult();
			else
				error = (int)r.StatusCode + " " + r.ReasonPhrase;
		} catch (Exception e) { error = e.Message; }
	}
}

}
