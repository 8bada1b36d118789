using UnityEngine;

public class ShadowBlobController : MonoBehaviour {

	public Transform followedObject;

	
	private Vector3 offset;

	// Use this for initialization
	void Start () {
		offset = followedObject.position;
		offset.y = 0;
	}
	
	// Update is called once per frame
	void LateUpdate () {
		offset = followedObject.position;
		offset.y = transform.position.y;
		transform.position = offset;
	}
}
