/*
 * Holds one shot's launch data. The constructor stores the inputs, scales power by 1.5 and derives
 * a difficulty score, and AdjustByError turns the direction by a random angle scaled by the error.
 */
using UnityEngine;

[System.Serializable]
public class ShotInfo {

	public Vector3 initialPos, direction, spinDir;
	public float power;
	public Vector2 windDir;
	public float distanceToGoal;
	public float error;
	public float errorx, errory;
	public float errorCap = 50f;
	public float difficulty;

	public float flightTime;

	public ShotInfo(Vector3 iniPos, Vector3 dir, float pow, Vector3 spin, float dis, Vector2 wind) {
		initialPos = iniPos;
		direction = dir;
		power = pow * 1.5f;
		spinDir = spin;
		distanceToGoal = dis;
		windDir = wind;

		// Difficulty uses the unscaled pow, e.g. pow 1, wind.y -0.5 and spin magnitude 15 give 1 +
		// 0.5 + 0.5 = 2.
		difficulty = pow + Mathf.Abs(wind.y) + spin.magnitude / 30f;
	}

	public void AdjustByError(float err) {
		error = err;

		// Random.Range(0,2) on ints returns 0 or 1, so the sign is random; the size is up to error
		// × 50 degrees, e.g. err 0.1 gives up to 5 degrees.
		errorx = (Random.value * error * errorCap) * (Random.Range(0,2)==0 ? -1: 1);

		errory = (Random.value * error * errorCap) * (Random.Range(0,2)==0 ? -1: 1);

		// errorx tilts the direction around the X axis and errory turns it around the Y axis.
		direction = Quaternion.Euler(errorx, errory, 0f) * direction;
	}
}
