/*
 * Routes touches to scene objects by message. A touch that begins over a collider in layerMask
 * sends OnTouchDown to that object and maps its finger id to it in managedTouches. Later moves of
 * that finger send OnTouchMove, and ending or cancelling sends OnTouchUp and drops the pair. Purge
 * makes the next Update release every held object instead of reading touches.
 */
using UnityEngine;
using System.Collections;

public class MTouchSCamController : MonoBehaviour {
    
    // LOADOUT
    private GameObject managedObject;
    private Touch[] touches;
	private Touch touch;
    private RaycastHit hit;
    private Ray ray;
    private Hashtable managedTouches;
	
	private bool willPurge = false;
	public Camera mainCam;
	
    public int distance = 100;
    public LayerMask layerMask;
    
	// HANDLERS
	void Start () {
	
	    Debug.Log("Mobile Multitouch Singlecam Controller - Enabled");
		
		if(!mainCam) {
			mainCam = Camera.main;
			// With no camera assigned, the main camera is used and the ray length becomes its far
			// clip distance.
			distance = (int) mainCam.farClipPlane;
			Debug.LogError("MTSC Control - NO CAMERAS");
		}
		
        managedTouches = new Hashtable();
		
		Input.multiTouchEnabled = true;
	}
	
	void Update () {
        hit = new RaycastHit();
        touches = Input.touches;
		
		if(willPurge) {
			foreach(GameObject go in managedTouches.Values) {
				if(go) {
					go.SendMessage("OnTouchUp");
				}
			}
			managedTouches.Clear();
			willPurge = false;
		} else {
			foreach(Touch tch in touches) {
		        if (tch.phase.Equals(TouchPhase.Ended) || tch.phase.Equals(TouchPhase.Canceled)) {
					if(managedTouches.ContainsKey(tch.fingerId)) {
			            managedObject = managedTouches[tch.fingerId] as GameObject;
			            managedObject.SendMessage("OnTouchUp");
			            managedTouches.Remove(tch.fingerId);
					}
		        } else if (tch.phase.Equals(TouchPhase.Moved)) {
					// The Hashtable indexer returns null for a finger that is not tracked, such as
					// one that began over nothing, so the check below skips it.
					managedObject = managedTouches[tch.fingerId] as GameObject;
			        if (managedObject) {
			            managedObject.SendMessage("OnTouchMove", tch.position);
			        }
				} else if(tch.phase.Equals(TouchPhase.Began)) {
				    ray = mainCam.ScreenPointToRay(tch.position);
					if (Physics.Raycast(ray, out hit, distance, layerMask))
					{
				        managedObject = hit.transform.gameObject;
				        // An object already held by another finger is ignored, so each object
				        // follows only one finger at a time.
				        if (!managedTouches.ContainsValue(managedObject)) {
				            managedObject.SendMessage("OnTouchDown", tch.position);
				            managedTouches.Add(tch.fingerId, managedObject);
				        }   
				    }
				}  
			}
		}
	}
	
	public void Purge() {
		willPurge = true;
	}
}
