/*
 * Spins the object endlessly and linearly about the named axis with iTween, then disables this
 * component.
 */
using UnityEngine;

public class SpinForever : MonoBehaviour {

	public bool reverse = false;
	public float time = 5;
	public string axis = "y";
	
	public int optimizeFactor = 10; 
	
	// Use this for initialization
	void Start () {
	
		// iTween counts RotateBy amounts in full turns. optimizeFactor turns in
		// time*optimizeFactor seconds keeps one turn per time seconds. For example, 10 turns take
		// 50 s.
		iTween.RotateBy(gameObject, iTween.Hash(
		                axis, reverse? -optimizeFactor: optimizeFactor,
		                "time", time*optimizeFactor,
		                "looptype", iTween.LoopType.loop,
		                "easetype", iTween.EaseType.linear
		                ));
		 enabled = false;        
		
	}

	void Update () {
	}

}
