/*
 * At start, collects every Rigidbody on this object and its children and makes them all kinematic.
 * RecursiveDeepActivation sets one active state on a transform and on all its descendants, depth
 * first.
 */
using UnityEngine;

public class KinematicBodies : MonoBehaviour {
	
	public Transform root;
	
	private Rigidbody[] rbs;
	
	// Use this for initialization
	void Start () {
		rbs = GetComponentsInChildren<Rigidbody>();
      	Debug.Log("FOUND " + rbs.Length +" RBS");
		
		SetKinematic(true);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void SetKinematic(bool kinematic)
	{
      foreach (Rigidbody rb in rbs)
      {
         rb.isKinematic = kinematic;
      }
      // Pushes the first body, when one was found.
      if (rbs.Length > 0) rbs[0].AddForce(0, 1, 0);
   }
	
	void RecursiveDeepActivation (bool activate,Transform trans)
	{
		trans.gameObject.SetActive(activate);
		foreach (Transform child in trans)
		{
			RecursiveDeepActivation(activate,child);
		}
	}
}
