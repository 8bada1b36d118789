/*
 * Drives the ball for one shot. Fire turns a swipe vector and its duration into a launch vector
 * and applies it as a force, either at once or after a delay. FixedUpdate then adds a spin push
 * over a band of travelled distance. The flags isSetupPhase, isFired and isSpinning track the
 * shot, and BallReset returns the ball to a given or starting spot and puts it back into setup.
 * SetScale sets a world-size scale under any parent chain.
 */
using UnityEngine;
using System;

public class BallController : MonoBehaviour
{		
	protected bool isSpinning = false;
	public bool isFired = false;
	public bool isFlat = false;
	public bool isStopping = false;
	
	public bool isSetupPhase = true;
	
	protected Vector3 spinForce;
	protected Vector3 windForce;
	
	protected Vector3 initialPosition;
	
	float spinStart;
	float distanceTravelled = 0.0f;
	
	MatchInfo matchInfo;
	
	protected bool settingVisible = true;
	
	public Vector3 initialScale = new Vector3();
	
	Vector3 dir = new Vector3();
	
	void Start()
	{
		// Kept for BallReset() and HasMovedForward; the scale is restored whenever the ball is
		// reset.
		initialPosition = transform.position;
		initialScale = transform.localScale;
		
		// While asleep, the body stays still until a force wakes it on firing.
		rigidbody.Sleep();		
	}
	
	protected void FixedUpdate()
	{
		if(isFired)
		{
			Vector3 fwdDist = rigidbody.velocity * Time.fixedDeltaTime;
			// Distance is summed from velocity each physics step; e.g. 20 m/s over a 0.02 s step
			// adds 0.4.
			distanceTravelled += Vector3.Magnitude(fwdDist);
			
			// Spin acts only between spinStart and twice spinStart of travelled distance.
			if(isSpinning && distanceTravelled > spinStart)
			{				
				// Each step changes velocity directly by spinForce times the step length over 5,
				// e.g. spinForce times 0.004 with a 0.02 s step.
				rigidbody.AddForce(spinForce * Time.fixedDeltaTime / 5.0f, ForceMode.VelocityChange);
				
				if(distanceTravelled > spinStart * 2.0f)
				{
					isSpinning = false;
				}
			}
		}
	}
	
	protected void OnCollisionEnter(Collision collision)
	{
		// The first contact after firing ends the spin unless isFlat is set.
		if(isFired && !isFlat)
		{
			isSpinning = false;
		}
	}
	
	//####################################  Api part  ######################################
	
	public void ReadyToFire(bool r)
	{
		isSetupPhase = !r;
	}
	
	/// <summary>
	/// Direction comes from the swipe: the sideways part is the normalised x times 150, the height
	/// is 0.6 times the y above 70 (capped at 170), and the depth is fixed at 300. E.g. swipe (30,
	/// 170) gives about (26, 60, 300). The vector is normalised and scaled by 1.5 minus half the
	/// swipe time, which is 1.3 for 0.4 s. It is then scaled by 320 for a free kick or 220 otherwise,
	/// giving a length of 416 or 286.
	/// </summary>
	protected Vector3 CreateLaunchVector(float launchVectorX, float launchVectorY, float launchTime)
	{
		float vectorMagnitude = Mathf.Sqrt(launchVectorX * launchVectorX +  launchVectorY * launchVectorY);
			
		float x = (launchVectorX / vectorMagnitude) * 150;
		float y = (0.6f * Mathf.Clamp(launchVectorY - 70, 0, 170));
		float z = 300;
		
		Vector3 fwd = new Vector3(x, y, z);
		fwd = fwd / fwd.magnitude;
		fwd = fwd * (1.5f - (launchTime / 2.0f));
		
		// This also stores matchInfo, which FireAfterDelay reads, so it must run before any shot
		// is applied; a null Global.matchInfo falls back to Global.DebugMatch().
		if(Global.matchInfo == null)
		{
			matchInfo = Global.DebugMatch();	
		}
		else
		{
			matchInfo = Global.matchInfo;					
		}
		
		if(matchInfo.matchType == MatchInfo.MatchType.FreeKick)
		{
			fwd *= 320;
		}
		else
		{
			fwd *= 220;
		}
	
		return fwd;
	}
	
	void FireAfterDelay()
	{
		if(matchInfo.matchType == MatchInfo.MatchType.FreeKick)
		{
			// A free kick sets speed directly at 5 percent of the launch vector, e.g. 20.8 m/s for
			// length 416.
			rigidbody.AddForce(dir * 0.05f, ForceMode.VelocityChange);
		}
		else
		{
			// Other modes push with a one-step force: x as given, and y and z scaled by 0.6 and
			// clamped to 0..220 and 0.6..220.
			rigidbody.AddForce(new Vector3(dir.x, Mathf.Clamp(dir.y * 0.6f,0, 220), Mathf.Clamp(dir.z * 0.6f,0.6f, 220)), ForceMode.Force);
		}
		
		// Adds a random spin of up to 500 about any axis.
		rigidbody.AddTorque(UnityEngine.Random.insideUnitSphere * 500);
	}
	
	public void Fire(Vector2 swipeVector, float timeTaken, int ball)
	{
		isFired = true;
		isSetupPhase = false;
		settingVisible = false;
		
		dir = CreateLaunchVector(swipeVector.x, swipeVector.y, timeTaken);

		// Ball 1 waits before the force, 2 s for a free kick and 0.5 s otherwise; any other value fires
		// at once.
		if(ball == 1)
		{
			if(matchInfo.matchType == MatchInfo.MatchType.FreeKick)
				Invoke("FireAfterDelay", 2.0f);
			else
				Invoke("FireAfterDelay", 0.5f);
		}
		else
		{
			FireAfterDelay();
		}
	}
	
	public void BallReset(Vector3 toPos)
	{
		// Ignored while isSetupPhase is true, which only Fire and ReadyToFire(true) clear.
		if(!isSetupPhase)
		{
			transform.position = toPos;
			Reset();
		}
	}
	
	public void BallReset()
	{
		if(!isSetupPhase)
		{
			transform.position = initialPosition;
			Reset();
		}
	}
	
	void Reset()
	{
		// Restores normal time scale in case the shot changed it.
		Time.timeScale = 1.0f;
		
		collider.enabled = true;
		
		// Unparenting first makes the restored localScale equal the world scale.
		transform.parent = null;
		transform.localScale = initialScale;
					
		rigidbody.isKinematic = false;
		transform.rotation = Quaternion.identity;
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
		
		isSpinning = false;
		isSetupPhase = true;
		isFired = false;
		isStopping = false;
		
		distanceTravelled = 0.0f;
		
		// Sleeps the body so it waits at rest until the next shot.
		rigidbody.Sleep();
	}
	
	////####################################  Utility  ######################################
	public bool HasMovedForward()
	{
		// Forward is +z; only the depth axis is compared.
		return (transform.position.z > initialPosition.z);
	}
	
	public bool HasMovedForwardFrom(Vector3 fromPos)
	{
		return transform.position.z > fromPos.z;
		}
	
	public void Explode()
	{
	}
	
	
	/// <summary>
	/// Multiplies the reciprocals of each ancestor's localScale; e.g. a parent at 2 under a
	/// grandparent at 0.5 gives 1/2 times 2, which is 1.
	/// </summary>
	Vector3 GetParentScale()
	{
		Vector3 globalScale = Vector3.one;
		Transform parent = null;
		
		if(transform.parent)
			parent = transform.parent;
		
		while(parent)
		{
			globalScale.x *= (1.0f / parent.localScale.x);
			globalScale.y *= (1.0f / parent.localScale.y);
			globalScale.z *= (1.0f / parent.localScale.z);
			
			if(parent.parent)
				parent = parent.parent;
			else
				parent = null;
		}
		
		return globalScale;
	}
	
	public void SetScale(Vector3 globalScale)
	{
		Vector3 parentScale = GetParentScale();
		
		// Dividing out the parents makes the world scale equal globalScale; e.g. under a parent at
		// 2, a world scale of 1 needs a local scale of 0.5.
		transform.localScale = new Vector3(globalScale.x * parentScale.x, globalScale.y * parentScale.y, globalScale.z * parentScale.z);
	}
	
	void Brake()
	{
		rigidbody.isKinematic = true;
		rigidbody.isKinematic = false;
	}
}
