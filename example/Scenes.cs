// Does the scene files' part: builds scene 1 (the menu) and scene 2 (the game) in code, as the editor would have laid them out.
using System;
using UnityEngine;

/// <summary>
/// Static settings that Program.Start fills from the command line before scene 1 is built; Menu
/// reads them on each build.
/// </summary>
public class Scenes {
	public static string scoresUrl;
	public static string playerName = "";

	/// <summary>
	/// Called by Engine.LoadScene while the engine's building flag is set, so Awake waits until the
	/// whole scene exists. Levels other than 1 and 2 leave the scene empty.
	/// </summary>
	public static void Build (int level) {
		Console.WriteLine("Application.LoadLevel " + level);
		if (level == 1) {
			Menu();
		}
		if (level == 2) {
			Game();
		}
	}

	static void Menu () {
		GameObject uiObj = new GameObject("UI");
		uiObj.AddComponent<UI>();
		GameObject controlls = new GameObject("Controlls");
		controlls.tag = "Controlls";
		// GUIs, GameSateData and AudioSource share this object. SaveData finds GUIs through
		// GetComponent, and Program.ShowScreen finds the music through the Controlls tag.
		GUIs guiScr = controlls.AddComponent<GUIs>();
		controlls.AddComponent<GameSateData>();
		controlls.AddComponent<AudioSource>();
		guiScr.uiObj = uiObj;
		guiScr.imagesSpritesSheet = uiObj.AddComponent<UIToolkit>();
		guiScr.escapesSheet = uiObj.AddComponent<UIToolkit>();
		guiScr.TextKit = uiObj.AddComponent<UIToolkit>();
		guiScr.intro = new AudioClip("intro");
		guiScr.music = new AudioClip("music");
		guiScr.fontColor = Color.white;
		guiScr.warningColor = Color.red;
		guiScr.isFullVersion = false;
		guiScr.player_name = playerName;
		if (scoresUrl != null) {
			// Only the path of the built-in URL is kept and appended to the given base. The
			// scheme, host and port change, and any query string is dropped.
			guiScr.GetHighscoreUrl = scoresUrl + new Uri(guiScr.GetHighscoreUrl).AbsolutePath;
			guiScr.PostScoreUrl = scoresUrl + new Uri(guiScr.PostScoreUrl).AbsolutePath;
		}
	}

	static void Game () {
		GameObject manager = new GameObject("GameManager");
		manager.tag = "GameManager";
		GameManager gManager = manager.AddComponent<GameManager>();
		FXs fxScr = manager.AddComponent<FXs>();
		fxScr.gatesHead = new GameObject("gatesHead");
		fxScr.gatesHead.AddComponent<Animation>().AddClip(new AnimationClip(), "idle");
		fxScr.angelParticles = new GameObject("angelParticles");
		fxScr.angelParticles.AddComponent<ParticleSystem>();

		GameObject player = new GameObject("Player");
		player.tag = "Player";
		player.AddComponent<SphereCollider>();
		gManager.playerScr = player.AddComponent<Player>();

		GameObject enemy = new GameObject("Enemy");
		enemy.AddComponent<SphereCollider>();
		Enemy enemyScr = enemy.AddComponent<Enemy>();
		enemyScr.Enemies = new GameObject[11];
		for (int i = 0; i < enemyScr.Enemies.Length; i++) {
			// Each child is named after the Enemy.EnemyT value with its index, or the bare number
			// where no such value exists.
			enemyScr.Enemies[i] = new GameObject(((Enemy.EnemyT)i).ToString());
			enemyScr.Enemies[i].transform.parent = enemy.transform;
		}
		// Made inactive, so the template gets no Start or Update and takes no part in collisions
		// or tag searches.
		enemy.SetActive(false);
		gManager.enemyPrefab = enemy;

		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.transform.position = new Vector3(0, 3, -6);
		cam.transform.rotation = Quaternion.Euler(new Vector3(20, 0, 0));

		GameObject glow = new GameObject("GlowPlane");
		glow.transform.position = new Vector3(0, 2, 30);
		glow.AddComponent<GlowPlaneOrient>();
		GameObject glowChild = new GameObject("Glow");
		glowChild.AddComponent<Renderer>();
		glowChild.transform.parent = glow.transform;
	}
}
