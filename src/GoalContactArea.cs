using UnityEngine;

public class GoalContactArea : MonoBehaviour {

	public Transform ball;
	private GameController gc;

	// Use this for initialization
	void Start () {
		gc = (GameController)FindObjectsOfType(typeof(GameController))[0];
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other) {
		if(other.transform==ball) {
			gc.BallFinish(GameController.BallFinishType.Goal);
		}
	}
}
