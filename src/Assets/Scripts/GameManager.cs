/*
 * Drives one escape. startGame and Restart set the level, Speed and first score threshold. They
 * then start a coroutine that puts a pooled enemy in a random lane every spawnTime seconds while
 * lives stays above zero. Start has to run first, since both read guiScr and spawn from the pool
 * it creates. Each levelActualization call with score at nextLevel or more moves up one level and
 * one Speed step, up to level 10. In a non-full version at freeLevels it instead ends the game by
 * zeroing lives and calling gOver.
 */
using UnityEngine;
using System.Collections;

public class GameManager : MonoBehaviour {
	public int lives = 3;
	public int score;
	public float Speed = 10;
	public float pitch = 1;
	public bool spawnLife = true;
	public int maxNewLifes = 3;
	public float enemies = 0.8f;
	public float powers = 0.1f;
	public float addLives = 0.05f;
	public Player playerScr;
	public GameObject enemyPrefab;
	public float spawnTime = 1;
	public float spawnDistance = 30;
	public float[] lanes = {-2, 0, 2};
	public int levelPoints = 20;
	public float levelSpeedUp = 1;
	public int freeLevels = 3;
	
	GUIs guiScr;
	BreedPool pool;
	int startLives;
	float startSpeed;
	int level = 1;
	int nextLevel;

	void Start () {
		guiScr = GameObject.FindWithTag("Controlls").GetComponent<GUIs>();
		guiScr.getManager();
		pool = Breed.Instance().Create("Enemy", enemyPrefab);
		startLives = lives;
		startSpeed = Speed;
	}
	
	public void startGame () {
		level = Mathf.Max(guiScr.startFromLevel, 1);
		nextLevel = levelPoints;
		// Adds to the current Speed, so startFromLevel 3 with levelSpeedUp 1 turns 10 into 12.
		// Restart counts from startSpeed instead, so repeated restarts don't stack.
		Speed += (level - 1) * levelSpeedUp;
		guiScr.levelplus(level);
		playerScr.canControll = true;
		StartCoroutine(spawnEnemies());
	}
	
	IEnumerator spawnEnemies () {
		while (lives > 0) {
			pool.Spawn(new Vector3(lanes[Random.Range(0, lanes.Length)], 0, spawnDistance), Quaternion.identity);
			yield return new WaitForSeconds(spawnTime);
		}
	}
	
	public void levelActualization () {
		if (score < nextLevel || level == 10) {
			return;
		}
		if (!guiScr.isFullVersion && level >= freeLevels) {
			guiScr.freeVerEnd = true;
			lives = 0;
			guiScr.gOver();
			return;
		}
		level++;
		nextLevel += levelPoints;
		Speed += levelSpeedUp;
		spawnLife = true;
		guiScr.levelplus(level);
	}
	
	public void Restart () {
		lives = startLives;
		score = 0;
		level = Mathf.Max(guiScr.startFromLevel, 1);
		Speed = startSpeed + (level - 1) * levelSpeedUp;
		nextLevel = levelPoints;
		// Ends any spawn loop still waiting, so only one runs after the restart.
		StopAllCoroutines();
		StartCoroutine(spawnEnemies());
	}
}
