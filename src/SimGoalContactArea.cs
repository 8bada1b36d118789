/*
 * Detects the simulated ball at the goal: a collision freezes the sim at the first contact point,
 * and trigger entry by the sim's collider freezes it in place and tells the GameController that
 * the simulation is done.
 */
using UnityEngine;

public class SimGoalContactArea : MonoBehaviour {

	public SimulationBallController sim;
	private GameController gc;
	
	// Use this for initialization
	void Start () {
		gc = (GameController)FindObjectsOfType(typeof(GameController))[0];
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void OnCollisionEnter(Collision collision) {
		Debug.Log ("SIM GOAL AT" + collision.contacts[0].point);
		// Reads contacts[0], so the collision must report at least one contact.
		sim.FreezeSim(collision.contacts[0].point);
	}

	public void OnTriggerEnter(Collider other) {
		if(other==sim.collider) {
			sim.FreezeSim(sim.transform.position);
			gc.SimBallFinished();
		}
	}
}
