/*
 * Shows on the attached TextMesh the seconds elapsed since Count(true); Count(false) stops
 * updating and leaves the last value shown.
 */
using UnityEngine;

public class Counter : MonoBehaviour {

	private float time = 0.0f;
	private bool count = false;
	private TextMesh tm;
	// Use this for initialization
	void Awake () {
		tm = GetComponent<TextMesh>();
	}
	
	// Update is called once per frame
	void Update () {
		if(count)
			tm.text = "" + (Time.time - time);
	}
	
	public void Count(bool en)
	{
		if(en) {
			time = Time.time;
			tm.text = "0";
		}
		count = en;
	}
}
