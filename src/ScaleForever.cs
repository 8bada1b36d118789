/*
 * Starts an endless, linear iTween ping-pong that scales the object by 1.5 on each axis over time
 * seconds and back again. Update has no work to do.
 */
using UnityEngine;

public class ScaleForever : MonoBehaviour 
{
	public float time = 1;
	
	// Use this for initialization
	void Start () 
	{
		enabled = false;
		iTween.ScaleBy(gameObject, iTween.Hash(
		                "x", 1.5f,
						"y", 1.5f,
						"z", 1.5f,   
		                       "time", time,
		                       "looptype", iTween.LoopType.pingPong,
		                       "easetype", iTween.EaseType.linear
		                       ));	
	}
	
	void Update ()
	{
	}

}
