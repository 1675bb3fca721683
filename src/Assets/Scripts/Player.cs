/*
 * Slides the player sideways while the GUIs left or right flag is set, keeping it between the
 * first and last lane. It also reacts to collisions by tag: an enemy costs a life unless an angels
 * or devils effect is running, and power-ups start the angels effect.
 */
using UnityEngine;

public class Player : MonoBehaviour {
	public bool canControll;
	public float speed = 6;
	
	Transform tr;
	GUIs guiScr;
	GameManager gManager;

	void Start () {
		tr = transform;
		guiScr = GameObject.FindWithTag("Controlls").GetComponent<GUIs>();
		gManager = GameObject.FindWithTag("GameManager").GetComponent<GameManager>();
	}
	
	void Update () {
		if (!canControll) {
			return;
		}
		float x = tr.position.x;
		if (guiScr.left) {
			x -= speed * Time.deltaTime;
		}
		if (guiScr.right) {
			x += speed * Time.deltaTime;
		}
		x = Mathf.Clamp(x, gManager.lanes[0], gManager.lanes[gManager.lanes.Length - 1]);
		tr.position = new Vector3(x, tr.position.y, tr.position.z);
	}
	
	void OnCollisionEnter (Collision collision) {
		// Once lives reach zero, later hits change nothing.
		if (gManager.lives == 0) {
			return;
		}
		string other = collision.collider.tag;
		if (other == "Enemy" && !guiScr.isAngels && !guiScr.isDevils) {
			gManager.lives --;
			guiScr.devils();
			if (gManager.lives == 0) {
				guiScr.gOver();
			}
		}
		if (other == "PowerUp") {
			guiScr.angels();
		}
		if (other == "LifePowerUp") {
			gManager.lives ++;
			guiScr.angels();
		}
	}
}
