/*
 * Each physics step pulls the hips and the left and right bodies toward this object with a force
 * proportional to their offset.
 */
using UnityEngine;

public class Attractor : MonoBehaviour {

	public Rigidbody[] attractedBodies;	
	public float strength = 600.0f;
	
	public Rigidbody hips;
	public Rigidbody left;
	public Rigidbody right;
	
	private Vector3 distance;
	
	// Use this for initialization
	void Start () {
		
	}
		
	// Update is called once per frame
	void Update () {
	}
	
	void FixedUpdate()
	{
		distance = transform.position - hips.position;
		// Force grows with distance: at 0.5 units off with strength 600, the hips get 300, and
		// each side body gets 75 because of the division by 4.
		hips.AddForce(distance * strength);
		distance = transform.position - left.position;
		left.AddForce(distance * strength / 4);
		distance = transform.position - right.position;
		right.AddForce(distance * strength / 4);
	}
}
