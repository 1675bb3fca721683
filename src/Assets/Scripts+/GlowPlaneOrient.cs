using UnityEngine;

/// <summary>
/// Turns this plane to face the camera every frame. It needs a camera after Start.
/// </summary>
public class GlowPlaneOrient : MonoBehaviour {
    // This will be the camera that all of the glow sprites face
    public Camera m_Camera;
	
	// Use this for initialization
	void Start () {
	    // If there was no camera set through inspector, we'll default to Camera.main
		if( !m_Camera ) {
			// Camera.main is null when no camera is tagged MainCamera, and Update would then
			// throw.
			m_Camera = Camera.main;
		}
	}
	
	// Update is called once per frame
	void Update () {
	    // Since our Glow Planes are primitives with x = 0, z = 0 rotations, we can simply orient all of our active Glow Planes
        // based on the main camera's forward direction (rather than check their local positions for distance to camera).
		
		// Set the rotation of this game object to look opposite to the camera's direction...
        transform.rotation = Quaternion.LookRotation( -m_Camera.transform.forward, m_Camera.transform.up );
		
		float dist = (m_Camera.transform.position - transform.position).sqrMagnitude;
		transform.GetChild(0).renderer.material.color = new Color(0,0,0,(dist * 0));
	}
}
