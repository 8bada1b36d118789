/*
 * On start, stores every active GameObject in the scene in the everything array.
 */
using UnityEngine;

public class DisableAllRenderers : MonoBehaviour {
	
	GameObject[] everything;
	
	// Use this for initialization
	void Start () {
		everything = FindObjectsOfType(typeof(GameObject)) as GameObject[];
	}
	
	// Update is called once per frame
	void Update () {
	}
}
