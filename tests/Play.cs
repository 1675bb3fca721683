/*
 * Each Play gives the game its own data folder through PERSISTENT_DATA_PATH, captures all console
 * output, clears the Breed pools and starts the program. It then feeds the program text commands
 * and returns what they printed. Screen ends its commands with a screen dump split into the lines
 * the tests search. Server runs ScoreServer on a free loopback port for the online high-score
 * tests. Tests run one at a time, since each Play swaps the process-wide Console output and shares
 * static state such as Engine.objects and the Breed singleton.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Xml.Serialization;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the example in this process as `dotnet run --project example` would, in a data folder of its own.
public class Play {
	public string folder;
	StringWriter output = new StringWriter();
	/// <summary>
	/// All test folders sit under one temp folder, which the static constructor empties once per
	/// run.
	/// </summary>
	static string folders = Path.Combine(Path.GetTempPath(), "EscapeFromHellTests");

	static Play () {
		if (Directory.Exists(folders)) {
			Directory.Delete(folders, true);
		}
		if (Environment.GetEnvironmentVariable("http_proxy") == null) {
			Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:9");
			Environment.SetEnvironmentVariable("no_proxy", "127.0.0.1,localhost");
		}
	}

	public Play (params string[] args) : this(Directory.CreateDirectory(Path.Combine(folders, Guid.NewGuid().ToString())).FullName, args) {}

	public Play (string folder, string[] args) {
		this.folder = folder;
		Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", folder);
		Console.SetOut(output);
		// Breed is one instance for the whole process, so the previous Play's pools are unspawned
		// and dropped before this run creates its own.
		Breed.Instance().RemoveAll();
		Program.Start(args);
		// Seeding after Program.Start makes the random lane choices repeat from run to run.
		UnityEngine.Random.seed = 7;
	}

	public string Do (params string[] commands) {
		// Do returns only what its own commands printed, by noting the captured output's length
		// before running them.
		int from = output.GetStringBuilder().Length;
		foreach (string command in commands) {
			Program.Command(command);
		}
		return output.ToString().Substring(from);
	}

	public string[] Screen (params string[] commands) {
		Do(commands);
		return Do("screen").Split('\n', StringSplitOptions.RemoveEmptyEntries);
	}

	/// <summary>
	/// Both look the object up on every use, so after a scene reload they find the new one.
	/// </summary>
	public GameManager manager { get { return GameObject.FindWithTag("GameManager").GetComponent<GameManager>(); } }
	public GUIs gui { get { return GameObject.FindWithTag("Controlls").GetComponent<GUIs>(); } }

	// play from the menu, the loading screen, then tap to continue; setup sets the scene's GameManager first
	public GameManager Escape (Action<GameManager> setup = null) {
		Do("wait 3", "tap play.png", "wait 6");
		if (setup != null) {
			setup(manager);
		}
		Do("tap tloCzarne.png");
		return manager;
	}

	// one life left, and the one enemy comes down the player's lane
	public static void LastLife (GameManager gManager) {
		gManager.lives = 1;
		gManager.lanes = new float[] { 0 };
		gManager.spawnTime = 100;
	}

	public static void SaveTable (string folder, params int[] scores) {
		GameData data = new GameData();
		for (int rank = 1; rank <= 10; rank++) {
			// Sets the fields name1 to name10 and scores1 to scores10 by reflection, so scores
			// needs at least ten values or the indexing throws.
			typeof(HighScores).GetField("name" + rank).SetValue(data.highScores, "P" + rank);
			typeof(HighScores).GetField("scores" + rank).SetValue(data.highScores, scores[rank - 1]);
		}
		using (FileStream stream = File.Create(Path.Combine(folder, "highScores.xml"))) {
			new XmlSerializer(typeof(GameData)).Serialize(stream, data);
		}
	}

	/// <summary>
	/// Port 0 lets the system pick a free port. The listener stops at once, so the port is only
	/// free, not held, when the caller uses it.
	/// </summary>
	public static int FreePort () {
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}
}

// The score-server stand-in on a free port of this machine.
public class Server : IDisposable {
	public string url;
	ScoreServer server;

	public Server (string secretKey = "YOUR_SECRET_KEY") {
		int port = Play.FreePort();
		url = "http://127.0.0.1:" + port;
		server = new ScoreServer(port, secretKey);
		server.Start();
	}

	public string Table () {
		WWWForm form = new WWWForm();
		// A limit of 15 asks for up to 15 rows, each a name and a score followed by </next>.
		form.AddField("limit", 15);
		return new WWW(url + "/unityHighscore/getHighscore.php", form).text;
	}

	public void Dispose () {
		server.Stop();
	}
}
