/*
 * Turns the first touch into mouse messages. When that touch begins over a collider, the hit
 * object gets OnMouseDown and is remembered. When the touch ends or is canceled, the remembered
 * object gets OnMouseUp and is forgotten. Moves are ignored, and other fingers are never read.
 */
using UnityEngine;

public class TouchController : MonoBehaviour
{
	GameObject managedObject; 
	
	public Camera cam;
	Touch touch;
	RaycastHit hit;
	Ray ray;

	void Awake()
	{
	}
	
	// Use this for initialization
	void Start ()
	{
		Debug.Log("Mobile Touch Controller - Enabled");
		
		if(!cam) cam = Camera.main;
	}
	
	// Update is called once per frame
	void Update ()
	{			
		hit = new RaycastHit();
		
		if(Input.touchCount > 0)
		{
			touch = Input.GetTouch(0);

					//PLAYER RELEASE HIS FINGER FROM SCREEN after moving or single press
					if(touch.phase.Equals(TouchPhase.Ended) || touch.phase.Equals(TouchPhase.Canceled))
					{
						if(managedObject)
						{
							 
								managedObject.SendMessage("OnMouseUp");
								managedObject = null;
								
						}
					}
					
					//PLAYER FIRST TOUCHES SCREEN
					else if(touch.phase.Equals(TouchPhase.Began))
					{
						ray = cam.ScreenPointToRay(touch.position);
						if(Physics.Raycast(ray, out hit))
						{
						 
							managedObject = hit.transform.gameObject;
							managedObject.SendMessage("OnMouseDown");
							
						}
						
				 
					}
		}
		
	}

}
