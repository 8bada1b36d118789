/*
 * The simulation ball: fired at once (ball 0) on the same shot as the real ball, it runs ahead so
 * that the keeper can read where the shot goes. FreezeSim stops it where it is, or at a given point.
 */
using UnityEngine;

public class SimulationBallController : BallController
{
	public void FreezeSim()
	{
		FreezeSim(transform.position);
	}
	
	public void FreezeSim(Vector3 point)
	{
		isSpinning = false;
		rigidbody.isKinematic = true;
		transform.position = point;
	}
}
