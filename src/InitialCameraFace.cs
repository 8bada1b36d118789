/*
 * Faces cam once on wake, then deactivates its own object.
 */
using UnityEngine;

public class InitialCameraFace : MonoBehaviour {

 
 	public Transform cam;
 
 	void Awake () 
 	{
 		transform.LookAt(cam);
 		enabled = false;
		gameObject.SetActive(false);
 	}
}
