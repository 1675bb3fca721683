/*
 * xUnit tests that check the game rules by driving a GameManager through the Play harness. Each
 * test builds a fresh Play and gets its GameManager from Escape with spawnTime set to 100. It then
 * writes fields such as the spawn chances, score or lives directly and checks the results: spawned
 * tags, score, lives, GUI state and the level stored in PlayerPrefs under actualLevel.
 */
using UnityEngine;
using Xunit;

public class RulesTests {
	[Fact]
	public void EnemyTypeFollowsTheChances () {
		Play play = new Play();
		GameManager gManager = play.Escape(m => m.spawnTime = 100);
		BreedPool pool = Breed.Instance().Create("test", gManager.enemyPrefab);
		// Each call sets the three chance fields before spawning, so every case below picks its
		// own odds at one fixed spot.
		System.Func<float, float, float, GameObject> spawn = (enemies, powers, addLives) => {
			gManager.enemies = enemies;
			gManager.powers = powers;
			gManager.addLives = addLives;
			return pool.Spawn(new Vector3(10, 0, 30), Quaternion.identity);
		};
		Assert.Equal("Enemy", spawn(1, 0, 0).tag);
		GameObject star = spawn(1, 1, 0);
		Assert.Equal("PowerUp", star.tag);
		// The power-up case expects child 7 of Enemies to be active and child 0 to be hidden.
		Assert.True(star.GetComponent<Enemy>().Enemies[7].activeInHierarchy);
		Assert.False(star.GetComponent<Enemy>().Enemies[0].activeInHierarchy);
		GameObject life = spawn(0, 0, 1);
		Assert.Equal("LifePowerUp", life.tag);
		// Spawning a life is expected to clear spawnLife, so the next life-only chance falls back
		// to a power-up.
		Assert.False(gManager.spawnLife);
		Assert.Equal("PowerUp", spawn(0, 1, 1).tag);
		gManager.spawnLife = true;
		gManager.maxNewLifes = 0;
		// With spawnLife set again but maxNewLifes at 0, the cap alone turns a life into an Enemy.
		Assert.Equal("Enemy", spawn(0, 0, 1).tag);
		// all spawned at one spot: only the player picks a power-up up
		play.Do("wait 0.1");
		Assert.True(life.activeInHierarchy);
		Assert.Equal(0, gManager.maxNewLifes);
	}

	[Fact]
	public void PassingEnemiesScoreOnlyWhileLivesAreLeft () {
		Play play = new Play();
		GameManager gManager = play.Escape(m => m.spawnTime = 100);
		BreedPool pool = Breed.Instance().Create("test", gManager.enemyPrefab);
		play.Do("wait 3.5");
		int score = gManager.score;
		pool.Spawn(new Vector3(10, 0, 0), Quaternion.identity);
		play.Do("wait 0.5");
		Assert.Equal(score + 1, gManager.score);
		// With lives at 0, the next passing enemy must leave the score unchanged.
		gManager.lives = 0;
		pool.Spawn(new Vector3(10, 0, 0), Quaternion.identity);
		play.Do("wait 0.5");
		Assert.Equal(score + 1, gManager.score);
	}

	[Fact]
	public void CirclesStepByTheirPointsUpToHellCenter () {
		Play play = new Play();
		GameManager gManager = play.Escape(m => m.spawnTime = 100);
		// Full version is set so levels beyond 3 are reachable, unlike the free-version test
		// below.
		play.gui.isFullVersion = true;
		for (int circle = 2; circle <= 10; circle++) {
			float speed = gManager.Speed;
			// Score sits one under the threshold, e.g. circle 2 gives levelPoints - 1, so the
			// level stays at circle - 1 until the increment.
			gManager.score = (circle - 1) * gManager.levelPoints - 1;
			gManager.levelActualization();
			Assert.Equal(circle - 1, PlayerPrefs.GetInt("actualLevel"));
			// Cleared first so the later assert proves the level-up itself set spawnLife.
			gManager.spawnLife = false;
			gManager.score++;
			gManager.levelActualization();
			Assert.Equal(circle, PlayerPrefs.GetInt("actualLevel"));
			Assert.Equal(speed + gManager.levelSpeedUp, gManager.Speed);
			Assert.True(gManager.spawnLife);
		}
		// Ten more levels' worth of points still caps the level at 10, with lives at 3 and the
		// HellCenter level-up shown within 6 seconds.
		gManager.score += 10 * gManager.levelPoints;
		gManager.levelActualization();
		Assert.Equal(10, PlayerPrefs.GetInt("actualLevel"));
		Assert.Equal(3, gManager.lives);
		Assert.Contains("levelUP HellCenter", play.Do("wait 6"));
	}

	[Fact]
	public void FreeGameEndsInsteadOfEnteringCircleIV () {
		Play play = new Play();
		GameManager gManager = play.Escape(m => m.spawnTime = 100);
		gManager.score = 2 * gManager.levelPoints;
		gManager.levelActualization();
		// A repeated call with the same score keeps level 3 and leaves freeVerEnd unset.
		gManager.levelActualization();
		Assert.Equal(3, PlayerPrefs.GetInt("actualLevel"));
		Assert.False(play.gui.freeVerEnd);
		gManager.score = 3 * gManager.levelPoints;
		gManager.levelActualization();
		Assert.Equal(3, PlayerPrefs.GetInt("actualLevel"));
		Assert.True(play.gui.freeVerEnd);
		Assert.Equal(0, gManager.lives);
		Assert.Equal(GUIs.gui.gOver, play.gui.guiType);
	}
}
