/*
 * Loops the head's "idle" animation and keeps its playback speed tied to the pitch of the GUI's
 * audio, using the animSpeed coroutine while changeSpeed is true. runChangeSpeed starts another
 * such loop, and angelParticleEffect plays the particle system found in Start.
 */
using UnityEngine;
using System.Collections;

public class FXs : MonoBehaviour {	
	public GameObject gatesHead;
	private AnimationState headPogo;
	private AnimationState[] kostka = new AnimationState[10];
	private AnimationState[] cross = new AnimationState[6];
	public float headSpeed = 2.3f;
	public float boxesSpeed = 1.75f;
	public GameObject[] gatesKostka;
	public GameObject[] gatesCross;
	
	GameObject guiObj;
	GUIs guiScr;
	
    public bool changeSpeed = false;
	
	public GameObject angelParticles;
	ParticleSystem angelsPartics;

	void Start () {		
		guiObj = GameObject.FindWithTag("Controlls");
		guiScr = guiObj.GetComponent<GUIs>();
		
		angelsPartics = angelParticles.GetComponent<ParticleSystem>();
		
		headPogo = gatesHead.animation["idle"];
		headPogo.wrapMode = WrapMode.Loop;
		gatesHead.animation.Play("idle");
		
		changeSpeed = true;
		StartCoroutine (animSpeed());
	}
	
	public void angelParticleEffect () 
	{
		angelsPartics.Play();
	}
	
	IEnumerator play () {
		
		
		yield return null;
	}
		
	public void runChangeSpeed(){
		StartCoroutine (animSpeed());
	}
	
	IEnumerator animSpeed (){
		while(changeSpeed) {			
			// With headSpeed 2.3 and a pitch of 1.5 the speed is 3.45, and it is updated once per
			// frame.
			headPogo.speed = headSpeed * guiScr.audio.pitch;
			yield return null;
		}
	}
}
