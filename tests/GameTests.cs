/*
 * Plays whole escapes through Play's text commands and checks the printed screen lines against the
 * live GameManager, GUIs and scene objects. It covers the HUD and scoring, lane steering, circle
 * banners saved under actualLevel, lives and power-ups, pausing, game over and continuing,
 * resuming a saved circle, the end of the free version, and the gate head and glow effects. Tests
 * that need fewer enemies or a single lane change the GameManager in Escape's setup, before the
 * tap on tloCzarne.png.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests {
	/// <summary>
	/// Filters on activeInHierarchy, so objects parked inactive in the Breed pool are left out.
	/// </summary>
	static GameObject[] Enemies () {
		return Engine.objects.Where(o => o.activeInHierarchy && o.GetComponent<Enemy>() != null).ToArray();
	}

	[Fact]
	public void NewEscapeShowsTheHudSpawnsEnemiesAndScores () {
		Play play = new Play();
		GameManager gManager = play.Escape();
		string[] screen = play.Screen("wait 2.5");
		// The HUD prints the score as six digits and the lives padded to two characters, hence "
		// 3".
		Assert.Contains("text \"000000\" alpha 1.00", screen);
		Assert.Contains("text \" 3\" alpha 1.00", screen);
		Assert.Contains("music: music, playing, pitch 1.00", screen);
		Assert.NotEmpty(Enemies());
		// Enemies spawn at z equal to spawnDistance, so every one seen here has already moved
		// towards the player.
		Assert.True(Enemies().All(e => e.transform.position.z < gManager.spawnDistance));
		Assert.Contains(screen, line => line.StartsWith("enemy "));
		play.Do("wait 8");
		// Play seeds Random with 7, so this run repeats the same spawns each time.
		Assert.True(gManager.score > 3);
		Assert.Contains("text \"" + gManager.score.ToString("000000") + "\" alpha 1.00", play.Screen());
	}

	[Fact]
	public void SteeringMovesThePlayerWithinTheLanes () {
		Play play = new Play();
		// A spawnTime of 100 leaves only the enemy spawned at the start for the rest of the test.
		play.Escape(gManager => gManager.spawnTime = 100);
		Transform player = GameObject.FindWithTag("Player").transform;
		// Holding tloCzarne.png 1 steers towards x -2 and tloCzarne.png 2 towards x 2. After 0.2 s
		// the player is caught between lanes; later checks find it on a lane.
		play.Do("wait 2.5", "down tloCzarne.png 1", "wait 0.2");
		Assert.InRange(player.position.x, -1.5f, -0.5f);
		Assert.Contains("player at x -2.00, y 0.00, z 0.00", play.Screen("wait 1"));
		// The first touch is released before the second is held, and 2 s is enough to cross the
		// middle lane to x 2.
		Assert.Contains("player at x 2.00, y 0.00, z 0.00", play.Screen("up tloCzarne.png 1", "down tloCzarne.png 2", "wait 2", "up tloCzarne.png 2", "wait 0.5"));
	}

	[Fact]
	public void HellCirclesShowTheirBannerAndAreSaved () {
		Play play = new Play();
		GameManager gManager = play.Escape();
		string[] screen = play.Screen("wait 3");
		Assert.Contains("text \"I\" alpha 0.80", screen);
		Assert.Contains("text \"Limbo\" alpha 0.80", screen);
		Assert.Equal(1, PlayerPrefs.GetInt("actualLevel"));
		// Score equal to levelPoints meets the first nextLevel, so within the next 4 s the game
		// moves to circle II and stores 2 under actualLevel.
		gManager.score = gManager.levelPoints;
		screen = play.Screen("wait 4");
		Assert.Contains("text \"II\" alpha 0.80", screen);
		Assert.Contains("text \"Lustful\" alpha 0.80", screen);
		Assert.Equal(2, PlayerPrefs.GetInt("actualLevel"));
	}

	[Fact]
	public void HitsCostALifeAndPowerUpsHelp () {
		Play play = new Play();
		GameManager gManager = play.Escape(m => {
			m.powers = 0;
			m.addLives = 0;
			m.lanes = new float[] { 0 };
			m.spawnTime = 5;
		});
		// With one lane at 0, spawnTime 5 and powers and addLives at 0, the first spawn comes down
		// the player's lane and has cost one life by 3.5 s, taking 3 to 2.
		string[] screen = play.Screen("wait 3.5");
		Assert.Equal(2, gManager.lives);
		Assert.Contains("sprite devil.png alpha 1.00", screen);
		// After powers is raised to 1, the spawn 5 s later turns angel mode and its particles on
		// without costing a life.
		gManager.powers = 1;
		screen = play.Screen("wait 5");
		Assert.True(play.gui.isAngels);
		Assert.Contains(screen, line => line.StartsWith("sprite angel.png"));
		Assert.True(gManager.GetComponent<FXs>().angelParticles.GetComponent<ParticleSystem>().isPlaying);
		Assert.Equal(2, gManager.lives);
		Assert.Equal(3, gManager.maxNewLifes);
		gManager.powers = 0;
		gManager.addLives = 1;
		play.Do("wait 5");
		Assert.Equal(3, gManager.lives);
		// maxNewLifes drops from 3 to 2 as the extra life taken with addLives 1 raises lives from
		// 2 to 3.
		Assert.Equal(2, gManager.maxNewLifes);
	}

	[Fact]
	public void PauseStopsTimeAndGoesBackOrToTheMenu () {
		Play play = new Play();
		play.Escape(gManager => gManager.spawnTime = 100);
		// Pausing sets Time.timeScale to 0, so the enemy's z is unchanged a second later. Resuming
		// sets it back to 1 and the enemy moves on.
		string[] screen = play.Screen("wait 2.5", "tap pauseButton.png", "wait 1");
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("sprite pause.png alpha 1.00", screen);
		Transform enemy = Enemies()[0].transform;
		float z = enemy.position.z;
		play.Do("wait 1");
		Assert.Equal(z, enemy.position.z);
		play.Do("tap pauseResume.png", "wait 0.5");
		Assert.Equal(1, Time.timeScale);
		Assert.True(enemy.position.z < z);
		// Leaving for the menu from pause needs yes.png to confirm, and then loads scene 1.
		string said = play.Do("tap pauseButton.png", "wait 1", "tap pauseMainMenu.png", "tap yes.png", "wait 3");
		Assert.Contains("Application.LoadLevel 1", said);
		Assert.Contains("button play.png alpha 1.00", play.Screen());
	}

	[Fact]
	public void GameOverContinuesOrGoesToTheMenu () {
		Play play = new Play();
		GameManager gManager = play.Escape(Play.LastLife);
		// Raising the level once takes Speed from 10 to 11. The checks after continued.png then
		// match Restart: lives 3, score 0 and Speed back at 10.
		gManager.score = gManager.levelPoints;
		gManager.levelActualization();
		// Score goes back to 0 so no further level change happens before the game over.
		gManager.score = 0;
		string[] screen = play.Screen("wait 4");
		Assert.Contains("sprite gameOver.png alpha 1.00", screen);
		Assert.Contains("button continued.png alpha 1.00", screen);
		play.Do("tap continued.png", "wait 1.5");
		Assert.Equal(3, gManager.lives);
		Assert.Equal(0, gManager.score);
		Assert.Equal(10, gManager.Speed);
		gManager.score = gManager.levelPoints;
		gManager.levelActualization();
		// Restart also reset nextLevel to levelPoints, so reaching it again gives circle 2 and not
		// 3.
		Assert.Equal(2, PlayerPrefs.GetInt("actualLevel"));
		gManager.score = 0;
		Assert.True(gManager.playerScr.canControll);
		Assert.NotEmpty(Enemies());
		// LastLife's single lane is still set, so with one life the restarted spawn loop ends the
		// game again. Tapping no.png keeps the game-over screen up.
		gManager.lives = 1;
		screen = play.Screen("wait 4", "tap pauseMainMenu.png", "tap no.png");
		Assert.Contains("button continued.png alpha 1.00", screen);
		string said = play.Do("tap pauseMainMenu.png", "tap yes.png", "wait 3");
		Assert.Contains("Application.LoadLevel 1", said);
		Assert.Contains("button play.png alpha 1.00", play.Screen());
	}

	[Fact]
	public void ContinueFromTheSavedCircleOrANewEscape () {
		Play play = new Play();
		// A saved actualLevel of 3 makes the menu offer continuedLastEscape.png beside
		// newGame.png, and continuing starts at circle III.
		PlayerPrefs.SetInt("actualLevel", 3);
		string[] screen = play.Screen("wait 3", "tap play.png", "wait 1");
		Assert.Contains("button continuedLastEscape.png alpha 1.00", screen);
		Assert.Contains("button newGame.png alpha 1.00", screen);
		screen = play.Screen("tap continuedLastEscape.png", "wait 6", "tap tloCzarne.png", "wait 3");
		Assert.Contains("text \"III\" alpha 0.80", screen);

		play = new Play(play.folder, new string[0]);
		screen = play.Screen("wait 3", "tap play.png", "wait 1", "tap newGame.png", "tap yes.png", "wait 6", "tap tloCzarne.png", "wait 3");
		Assert.Contains("text \"I\" alpha 0.80", screen);
		Assert.Equal(1, PlayerPrefs.GetInt("actualLevel"));
	}

	[Fact]
	public void FreeVersionEndsAfterItsFreeCircles () {
		Play play = new Play();
		// Continuing from circle 3 puts level at freeLevels, 3, so reaching levelPoints ends the
		// free version in levelActualization. Lives drop to 0, continued.png is disabled, and
		// actualLevel stays 3 because the level never rises.
		PlayerPrefs.SetInt("actualLevel", 3);
		play.Do("wait 3", "tap play.png", "wait 1", "tap continuedLastEscape.png", "wait 6", "tap tloCzarne.png", "wait 1");
		GameManager gManager = play.manager;
		gManager.score = gManager.levelPoints;
		string[] screen = play.Screen("wait 4");
		Assert.True(play.gui.freeVerEnd);
		Assert.Equal(0, gManager.lives);
		Assert.Contains("sprite gameOver.png alpha 1.00", screen);
		Assert.Contains("button getTheFullVersion.png alpha 1.00", screen);
		Assert.Contains("button continued.png alpha 0.20 disabled", screen);
		screen = play.Screen("tap ok2.png", "wait 2");
		Assert.Contains("button continued.png alpha 0.20 disabled", screen);
		Assert.Contains("button pauseMainMenu.png alpha 1.00", screen);
		Assert.Equal(3, PlayerPrefs.GetInt("actualLevel"));
	}

	[Fact]
	public void GateHeadFollowsTheMusicsPitchAndGlowFacesTheCamera () {
		Play play = new Play();
		GameManager gManager = play.Escape(m => m.spawnTime = 100);
		FXs fxScr = gManager.GetComponent<FXs>();
		AnimationState idle = fxScr.gatesHead.animation["idle"];
		play.Do("wait 2.5");
		// Before the pause the idle speed equals headSpeed. While paused it follows the music, at
		// headSpeed times the audio pitch, within 0.01.
		Assert.Equal(fxScr.headSpeed, idle.speed);
		play.Do("tap pauseButton.png", "wait 1");
		Assert.InRange(idle.speed, 0.1f, fxScr.headSpeed - 0.5f);
		Assert.Equal(fxScr.headSpeed * play.gui.audio.pitch, idle.speed, 0.01f);
		Assert.Contains("gates head: idle speed 2.30", play.Screen("tap pauseResume.png", "wait 2.5"));

		// The glow plane faces the camera: its forward is the reverse of the camera's and its up
		// the same, each within 0.001.
		Transform glow = Engine.objects.First(o => o.GetComponent<GlowPlaneOrient>() != null).transform;
		Transform cam = Camera.main.transform;
		Assert.True(Vector3.Distance(glow.forward, cam.forward * -1) < 0.001f);
		Assert.True(Vector3.Distance(glow.up, cam.up) < 0.001f);
	}
}
