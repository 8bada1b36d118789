/*
 * Nation-picker button: when clicked, it invokes the NationPickController method named by
 * methodName on the first controller found at start.
 */
using UnityEngine;

public class NationPickButton : MonoBehaviour {
	public  string methodName;
	private NationPickController control;
	private float initialX;

	// Use this for initialization
	void Start () {
		control = FindObjectsOfType(typeof(NationPickController))[0] as NationPickController;
		initialX = transform.localPosition.x;
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Reset() {
		transform.localPosition = new Vector3(initialX, transform.localPosition.y, transform.localPosition.z);
	}

	void OnMouseDown() {
		// Skips the call if the controller reference is null or destroyed.
		if( control ){
			control.Invoke( methodName, 0 );
		}
	}
}
