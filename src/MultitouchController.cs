/*
 * Tracks each finger separately. A touch that begins over a collider sends TouchDown to the hit
 * object and records the object under the finger id. A move sends TouchMove to that object. An
 * ended or canceled touch sends TouchUp and forgets the finger. Purge only sets a flag: the next
 * Update sends TouchUp to every tracked object, clears the table and ignores that frame's touches.
 */
using UnityEngine;
using System.Collections;

public class MultitouchController : MonoBehaviour
{
	GameObject processedObject;
	GameObject managedObject; 
	Touch[] touches;
	
	public Camera cam;
	Touch touch;
	RaycastHit hit;
	Ray ray;
	Hashtable managedTouches;
	
	bool willPurge = false;
	
	void Awake()
	{
	}
	
	// Use this for initialization
	void Start ()
	{
		Debug.Log("Mobile Multitouch Controller - Enabled");
		
		if(!cam) cam = Camera.main;
		
		managedTouches = new Hashtable();
	}
	
	// Update is called once per frame
	void Update ()
	{			
		hit = new RaycastHit();

		touches = Input.touches;
		
		if(willPurge)
		{
			 
			foreach(GameObject managedTouch in managedTouches.Values)
			{
				if(managedTouch)
				{
					managedTouch.SendMessage("TouchUp");
				}
			}
		
			managedTouches.Clear();
			
			willPurge = false;
		}
		
		else //Regular touch
		{
			foreach(Touch touch in touches)
			{
				if(touch.phase.Equals(TouchPhase.Ended) || touch.phase.Equals(TouchPhase.Canceled))
				{
					if(managedTouches.ContainsKey(touch.fingerId))
					{
						managedObject = managedTouches[touch.fingerId] as GameObject;
						
						managedObject.SendMessage("TouchUp");
						managedTouches.Remove(touch.fingerId);
					}
				}
				
				else if(touch.phase.Equals(TouchPhase.Moved))
				{
						// A finger whose touch began over no collider is not in the table. The
						// Hashtable indexer returns null for it, so nothing is sent.
						processedObject = managedTouches[touch.fingerId] as GameObject;
						
						if(processedObject)  processedObject.SendMessage("TouchMove", touch.position);
					
				}
					
				
				else if(touch.phase.Equals(TouchPhase.Began))
				{
					ray = cam.ScreenPointToRay(touch.position);
					
					if(Physics.Raycast(ray, out hit))
					{
						managedObject = hit.transform.gameObject;
						managedObject.SendMessage("TouchDown", touch.position);
						managedTouches.Add(touch.fingerId,managedObject);
					}
				}

			}
		}
		
		
	}
	
	public void Purge()
	{
		willPurge = true;
	}
}
