/*
 * Lets the player orbit the view by dragging with mouse or touch. Drag offsets become pitch and
 * yaw angles on the anchor, while this object takes the same pitch and the opposite yaw relative
 * to its starting rotation. MoveOnShot tweens the anchor and camera forward with iTween when a
 * shot is taken. Reset stops those tweens and returns both either at once or over one second.
 * ChangeRotation and ChangeAnchorPos let other code set the orbit and the distance that times the
 * shot tween.
 */
using UnityEngine;
using System;

[Obsolete("Use camera functions instead")]
public class CameraRotationController : MonoBehaviour {
	
	protected bool isHeld = false;
	
	protected Vector2 mousePos;
	
	protected float angleX;
	protected float angleY;
	protected float distance;
	
	protected Vector3 initialPos;
	protected Vector3 endPos;
	
	protected Vector3 initialAnchorPos;
	protected Vector3 shotAnchorPos;
	protected Vector3 currentRot;
	
	protected float initialWorldPosZ;
	
	public Transform rotatedCamera;
	public Transform anchor;
	
	protected Color baseColor;
	
	Quaternion initialRotation;
	
	MatchInfo matchInfo;
		
	void Awake()
	{	
		// The camera's shot end point is three units further along its local z.
		initialPos = rotatedCamera.localPosition;
		endPos = initialPos;
		endPos.z += 3;
		
		initialAnchorPos = anchor.position;
		// The anchor's shot target is one unit further along world z; it is computed only here, so
		// ChangeAnchorPos does not move it.
		shotAnchorPos = initialAnchorPos;
        shotAnchorPos.z += 1;
		
		currentRot = anchor.rotation.eulerAngles;
		angleX = currentRot.x;
		angleY = currentRot.y;
		
		initialRotation = transform.localRotation;
	}

	// Use this for initialization
	void Start () {
		baseColor = renderer.material.color;
	}
	
	
	// Update is called once per frame
	void Update () {
		if(isHeld)
		{
			// The press handlers offset mousePos by the current angles, so dragging continues from
			// the present orbit instead of jumping back to zero.
			float dY = Input.mousePosition.y - mousePos.y;
			// A vertical delta over 180 pixels is wrapped by 360 before clamping; e.g. 200 becomes
			// -160, then -45.
			if(dY > 180) dY -= 360.0f;
			dY = Mathf.Clamp(dY, -45, 45);
			// Pixel deltas map one to one to degrees: pitch in -45..45, yaw in -70..70.
			angleX = -dY;
			
			float dX = Input.mousePosition.x - mousePos.x;
			dX = Mathf.Clamp(dX, -70, 70);
			angleY = dX;
			
			// Positive pitch is used as is, but negative pitch is divided by 9, so -45 tilts the
			// anchor only -5 degrees.
			anchor.rotation = Quaternion.Euler((angleX > 0 && angleX < 180)?angleX:angleX / 9.0f, angleY, 0);
			
			transform.localRotation = initialRotation * Quaternion.Euler(angleX, -1 * angleY, 0);
		}
	}
	
	public void ChangeRotation(Quaternion newRot)
	{
		Vector3 rot = newRot.eulerAngles;
		// Roll is dropped, and angles above 180 are mapped to negative ones (350 becomes -10) to
		// match the signed range the drag code uses.
		rot.z = 0;
		anchor.rotation = Quaternion.Euler(rot);
		
		currentRot = rot;
		angleX = currentRot.x;
		if(angleX > 180) angleX -= 360;
		angleY = currentRot.y;
		if(angleY > 180) angleY -= 360;
	}
	
	public void ChangeAnchorPos(Vector3 newPos, float distanceFromGoal)
	{
		initialAnchorPos = newPos;
		anchor.position = newPos;
		// Distance sets the shot tween length in MoveOnShot; a distance of 20 gives 5 s.
		distance = distanceFromGoal;
	}
	
	public void MoveOnShot()
	{
		iTween.MoveTo(anchor.gameObject, iTween.Hash("position", shotAnchorPos, "time", distance / 4.0f, "easetype", iTween.EaseType.easeOutCubic, "space", "world"));
		iTween.MoveTo(rotatedCamera.gameObject, iTween.Hash("position", endPos, "time", distance / 4.0f, "easetype", iTween.EaseType.easeOutCubic, "space", "world", "islocal", true));
	}
	
	public void Reset(bool immediate)
	{
		// Stopping both tweens first keeps a running shot move from fighting the reset.
		iTween.Stop(rotatedCamera.gameObject);
		iTween.Stop(anchor.gameObject);
		
		if(immediate)
		{
			anchor.position = initialAnchorPos;
			rotatedCamera.localPosition = initialPos;
		}
		else
		{
			// The smooth path starts SmoothReset after 0.01 s through Invoke.
			Invoke("SmoothReset", 0.01f);
		}
	}
	
	void SmoothReset()
	{
		iTween.MoveTo(anchor.gameObject, iTween.Hash("position", initialAnchorPos, "time", 1, "easetype", iTween.EaseType.easeOutCubic, "space", "world"));
		
		// A null Global.matchInfo falls back to Global.DebugMatch().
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
			iTween.MoveTo(rotatedCamera.gameObject, iTween.Hash("position", initialPos, "time", 1, "easetype", iTween.EaseType.easeOutCubic, "space", "world", "islocal", true));
		}
		else
		{
			// Outside a free kick, the camera returns to one unit past its start on local z.
			iTween.MoveTo(rotatedCamera.gameObject, iTween.Hash("position", new Vector3(initialPos.x, initialPos.y, initialPos.z + 1), "time", 1, "easetype", iTween.EaseType.easeOutCubic, "space", "world", "islocal", true));
		}
	}
	
	void OnMouseDown()
	{
		// Subtracting yaw and adding pitch makes the first Update reproduce the current angles;
		// e.g. angles (10, 20) with a press at (100, 100) store (80, 110).
		mousePos = Input.mousePosition;
		mousePos.x -= angleY;
		mousePos.y += angleX;
		renderer.material.color = new Color(1.0f, 1.0f, 0.7f, 0.7f);
		// Only the mouse path sets isHeld, so Update tracks the pointer only between OnMouseDown
		// and OnMouseUp.
		isHeld = true;
	}
	
	void OnMouseUp()
	{
		renderer.material.color = baseColor;
		isHeld = false;
	}
	
	void OnTouchDown(Vector2 initPos)
	{
		// Anchors the drag like OnMouseDown, but from the given position and without setting
		// isHeld.
		mousePos = initPos;
		mousePos.x -= angleY;
		mousePos.y += angleX;
		renderer.material.color = new Color(1.0f, 1.0f, 0.7f, 0.7f);
	}
	
	void OnTouchMove(Vector2 currPos)
	{
			// Repeats the Update drag mapping, using the given touch position.
			float dY = currPos.y - mousePos.y;
			if(dY > 180) dY -= 360.0f;
			dY = Mathf.Clamp(dY, -45, 45);
			angleX = -dY;
			
			float dX = currPos.x - mousePos.x;
			dX = Mathf.Clamp(dX, -70, 70);
			angleY = dX;
			
			anchor.rotation = Quaternion.Euler((angleX > 0 && angleX < 180)?angleX:angleX / 9.0f, angleY, 0);
			transform.localRotation = initialRotation * Quaternion.Euler(angleX, -1 * angleY, 0);
	}
	
	void OnTouchUp()
	{
		renderer.material.color = baseColor;
	}
}
