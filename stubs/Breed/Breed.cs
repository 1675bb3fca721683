// Replacement of the Breed object pool plug-in, written from Enemy's and GameManager's calls.
using System.Collections.Generic;
using UnityEngine;

public class Breed {
	static Breed instance;
	List<BreedPool> pools = new List<BreedPool> ();

	public static Breed Instance () {
		if (instance == null) {
			instance = new Breed ();
		}
		return instance;
	}

	public BreedPool Create (string name, GameObject prefab) {
		BreedPool pool = new BreedPool (name, prefab);
		pools.Add (pool);
		return pool;
	}

	public void RemoveAll () {
		foreach (BreedPool pool in pools) {
			pool.UnspawnAll ();
		}
		pools.Clear ();
	}
}

public class BreedPool {
	public string name;
	GameObject prefab;
	List<GameObject> free = new List<GameObject> ();
	List<GameObject> spawned = new List<GameObject> ();

	public BreedPool (string name, GameObject prefab) {
		this.name = name;
		this.prefab = prefab;
	}

	public GameObject Spawn (Vector3 position, Quaternion rotation) {
		GameObject obj;
		if (free.Count > 0) {
			obj = free[0];
			free.RemoveAt (0);
		} else {
			obj = Object.Instantiate (prefab);
		}
		spawned.Add (obj);
		obj.transform.position = position;
		obj.transform.rotation = rotation;
		obj.SetActive (true);
		obj.SendMessage ("OnSpawn", this);
		return obj;
	}

	public void Unspawn (GameObject obj) {
		if (spawned.Remove (obj)) {
			obj.SetActive (false);
			free.Add (obj);
		}
	}

	public void UnspawnAll () {
		foreach (GameObject obj in spawned.ToArray ()) {
			Unspawn (obj);
		}
	}
}
