// Stands in for the game's online high-score server (unityHighscore/getHighscore.php and
// postScore.php, see GUIs.PostScore and GUIs.GetScoreFromDB); scores are kept in memory only.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

public class ScoreServer {

	HttpListener listener = new HttpListener();
	Thread thread;
	string key;
	List<KeyValuePair<string,int>> scores = new List<KeyValuePair<string,int>>();

	public ScoreServer (int port, string secretKey) {
		key = secretKey;
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
	}

	public void Start () {
		listener.Start();
		thread = new Thread(Loop);
		thread.IsBackground = true;
		thread.Start();
	}

	public void Stop () {
		listener.Close();
		if(thread != null) thread.Join();
	}

	void Loop () {
		while(true){
			HttpListenerContext ctx;
			try{
				ctx = listener.GetContext();
			}catch(Exception){
				return;
			}
			try{
				Serve(ctx);
			}catch(Exception e){
				Console.Error.WriteLine("ScoreServer: " + e.Message);
			}
		}
	}

	void Serve (HttpListenerContext ctx) {
		var res = ctx.Response;
		string path = ctx.Request.Url.AbsolutePath;
		string text = null;
		if(ctx.Request.HttpMethod == "POST" && path == "/unityHighscore/postScore.php"){
			text = Post(Form(ctx.Request));
		}else if(ctx.Request.HttpMethod == "POST" && path == "/unityHighscore/getHighscore.php"){
			text = Get(Form(ctx.Request));
		}
		if(text == null){
			res.StatusCode = 404;
			text = "not found";
		}
		byte[] body = Encoding.UTF8.GetBytes(text);
		res.ContentType = "text/plain; charset=utf-8";
		res.ContentLength64 = body.Length;
		res.OutputStream.Write(body, 0, body.Length);
		res.Close();
	}

	Dictionary<string,string> Form (HttpListenerRequest req) {
		var form = new Dictionary<string,string>();
		string data;
		using(var r = new StreamReader(req.InputStream, Encoding.UTF8)) data = r.ReadToEnd();
		foreach(string pair in data.Split('&')){
			if(pair == "") continue;
			int i = pair.IndexOf('=');
			string k = WebUtility.UrlDecode(i < 0 ? pair : pair.Substring(0, i));
			form[k] = i < 0 ? "" : WebUtility.UrlDecode(pair.Substring(i + 1));
		}
		return form;
	}

	string Post (Dictionary<string,string> form) {
		string name, score, hash;
		if(!form.TryGetValue("name", out name) || !form.TryGetValue("score", out score) || !form.TryGetValue("hash", out hash)){
			return "missing field";
		}
		int n;
		if(!int.TryParse(score, NumberStyles.Integer, CultureInfo.InvariantCulture, out n)) return "bad score";
		string md5 = Convert.ToHexStringLower(MD5.HashData(Encoding.ASCII.GetBytes(name + score + key)));
		if(hash != md5) return "wrong hash";
		scores.Add(new KeyValuePair<string,int>(name, n));
		return "done";
	}

	string Get (Dictionary<string,string> form) {
		string s;
		int limit = 0;
		if(form.TryGetValue("limit", out s)) int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out limit);
		var sb = new StringBuilder();
		foreach(var p in scores.OrderByDescending(p => p.Value).Take(limit)){
			sb.Append(p.Key + "</next>" + p.Value + "</next>");
		}
		return sb.ToString();
	}

	static void Main (string[] args) {
		int port;
		if(args.Length < 1 || !int.TryParse(args[0], out port)){
			Console.Error.WriteLine("usage: ScoreServer PORT [SECRET_KEY]");
			Environment.Exit(2);
			return;
		}
		var server = new ScoreServer(port, args.Length > 1 ? args[1] : "YOUR_SECRET_KEY");
		server.Start();
		Console.WriteLine("ScoreServer listening on http://127.0.0.1:" + port + "/");
		Thread.Sleep(Timeout.Infinite);
	}
}
