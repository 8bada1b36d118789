/*
 * An empty component whose Start does nothing.
 */
using UnityEngine;

public class HelpSceneController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
}
