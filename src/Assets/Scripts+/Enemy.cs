/*
 * Moves a pooled obstacle or pickup toward negative z each frame and returns it to its pool once
 * it passes z = -1 or once the player touches a pickup. OnSpawn stores the BreedPool, picks a type
 * with chained random rolls against GameManager rates, and calls GetEnemytype. GetEnemytype shows
 * the matching child model and sets the tag that OnCollisionEnter checks. Update needs pool to
 * have been set by OnSpawn before it unspawns.
 */
using UnityEngine;
using System.Collections;

public class Enemy : MonoBehaviour
{
	
	public GameObject[] Enemies;

	public enum EnemyT {
		Diabolo, Frog, Monster, Ghost, Octopus, Beetle, Null, Star, Null2, newLife, Null3
	}
	public EnemyT enemyType = EnemyT.Diabolo;
	Transform tr;
	Vector3 target;
	[System.NonSerialized]
	public bool jump = false;
	BreedPool pool;
	int step = 1;
	bool isPower = false;
	GameObject gameManager;
	GameManager gManager;
	public float speedTest;

	void Awake () {
		tr = transform;
		gameManager = GameObject.FindWithTag("GameManager");
		gManager = gameManager.GetComponent<GameManager>();
	}
	
	/// <summary>
	/// Each pass re-attaches and re-enables the chosen model, so it ends up active even though its
	/// own pass detaches and disables it. index must be within the bounds of Enemies.
	/// </summary>
	void GetEnemytype (int index)
	{
		for (int i = 0; i < Enemies.Length; i++){
			Enemies[i].transform.parent = null;
			Enemies[i].SetActiveRecursively(false);
			Enemies[index].transform.position = tr.position;
			Enemies[index].transform.parent = tr;
			Enemies[index].SetActiveRecursively(true);
		}

		// The tag decides how collisions are handled: OnCollisionEnter ignores "Enemy", while
		// "PowerUp" and "LifePowerUp" are unspawned on contact with the player.
		switch ((EnemyT)index) {
		case EnemyT.Diabolo:
			gameObject.tag = "Enemy";
			break;
		case EnemyT.Frog:
			gameObject.tag = "Enemy";
			break;
		case EnemyT.Monster:
			gameObject.tag = "Enemy";
			break;
		case EnemyT.Ghost:
			gameObject.tag = "Enemy";
			break;
		case EnemyT.Octopus:
			gameObject.tag = "Enemy";
			break;
		case EnemyT.Beetle:
			gameObject.tag = "Enemy";
			break;
		case EnemyT.Star:
			gameObject.tag = "PowerUp";
			break;
		case EnemyT.newLife:
			gameObject.tag = "LifePowerUp";
			// While spawnLife stays false, OnSpawn skips the newLife roll.
			gManager.spawnLife = false;
			break;
		case EnemyT.Null:
			gameObject.tag = "PowerUp";
			break;
		case EnemyT.Null2:
			gameObject.tag = "PowerUp";
			break;
		case EnemyT.Null3:
			gameObject.tag = "PowerUp";
			break;
		}
	}
	
	IEnumerator steps ()
	{		
		if (step > 1) {
			step = -1;
		}

		yield return null;
	}
	
	void Move ()
	{		
		speedTest = gManager.Speed * gManager.pitch;
		// The target is always one unit further down -z, so each frame moves Time.deltaTime *
		// Speed; with Speed 5 and a deltaTime of 0.02 that is 0.1 units.
		target = tr.position + new Vector3 (0f, 0f, -1f); 
		tr.position = Vector3.MoveTowards (tr.position, target, Time.deltaTime * gManager.Speed);
		// Eases toward a yaw of 25 * step degrees, which is 25 while step is 1.
		tr.rotation = Quaternion.Slerp (tr.rotation, Quaternion.Euler (new Vector3 (0f, 25 * step, 0f)), Time.deltaTime * 2);
	}
	
	void Update ()
	{
		Move ();
	
		// Crossing z = -1 adds a point, but only while lives is not zero, and then the object goes
		// back to the pool.
		if (tr.position.z <= -1) {
			if(gManager.lives != 0){
				gManager.score ++;
			}
			
			pool.Unspawn (gameObject);
		}
	}
	
	void OnCollisionEnter (Collision collision)
	{
		if (collision.collider.tag == "Player" && (gameObject.tag == "PowerUp" || gameObject.tag == "LifePowerUp")){
			pool.Unspawn(gameObject);
			// The tag is read again after Unspawn to count down the remaining extra lives.
			if (gameObject.tag == "LifePowerUp"){
				gManager.maxNewLifes --;
			}
		}
	}
	
	void OnSpawn (BreedPool pmp)
	{
		int dir = -1;
		if (Random.value > 0.5f) {
			dir = 1;
		}
		
		pool = pmp;
		
		// Later rolls override earlier ones. The default is 0 (Diabolo), and a successful enemies
		// roll gives 0 to 5, since the int maximum is exclusive. A powers roll then replaces this
		// with 7 (Star), and a life roll replaces that with 9 (newLife).
		int rand = 0;
		if(Random.value < gManager.enemies){
			rand = Random.Range (0, 6);
		}			
		if(Random.value < gManager.powers){
			rand = (int)EnemyT.Star;
		}
		if(Random.value < gManager.addLives && gManager.maxNewLifes > 0 && gManager.spawnLife){
			rand = (int)EnemyT.newLife;
		}
		GetEnemytype (rand);
		jump = true;
		
		if(gManager.lives != 0){
			gManager.levelActualization ();		
		}
	}
}
