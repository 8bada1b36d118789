/*
 * Marks a trigger volume that ends a shot as a miss when the real ball enters it and freezes the
 * simulation ball when that ball enters. Outside penalty matches, its flags can shift it 2 units
 * left or right at start. When no match info is set, it uses Global.DebugMatch.
 */
using UnityEngine;

public class FailContactArea : MonoBehaviour {


	private BallController ball;
	private SimulationBallController sim;
	private GameController gc;
	public bool transformToleft, transformToright;

	MatchInfo matchInfo;
	// Use this for initialization
	void Start () {
		if (Global.matchInfo==null)
			matchInfo=Global.DebugMatch();
		else
			matchInfo=Global.matchInfo;
		if (matchInfo.matchType!=MatchInfo.MatchType.Penalty){
			if(transformToleft){
				transform.position=new Vector3(transform.position.x-2f,transform.position.y,transform.position.z);
			}
			if(transformToright){
				transform.position=new Vector3(transform.position.x+2f,transform.position.y,transform.position.z);
			}
		}

		// Takes element 1 of the found array, so at least two BallController objects must exist.
		ball = (BallController)FindObjectsOfType(typeof(BallController))[1];
		sim = (SimulationBallController)FindObjectsOfType(typeof(SimulationBallController))[0];
		gc = (GameController)FindObjectsOfType(typeof(GameController))[0];
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other) {
		if(other.transform==ball.transform) {
			// The ball explodes before the GameController is told about the miss.
			ball.Explode();
			gc.BallFinish(GameController.BallFinishType.Miss);
		}
		else if(other.transform==sim.transform) {
			sim.FreezeSim();
		}
	}
}
