/*
 * Pulsing highlight that starts at one fifth of its scale. MoveToAndPlay moves it to a position,
 * returns it to that small, transparent state, and starts a looping grow together with a ping-pong
 * fade-in.
 */
using UnityEngine;

public class Pulser : MonoBehaviour {
	public float speed = 1.0f;
	private Vector3 initialScale;
	private Vector3 endScale;
	private Vector3 initialPos;
	
	// Use this for initialization
	void Start () {
		initialPos = transform.position;
		initialScale = transform.localScale;
		endScale = initialScale / 5.0f;
		transform.localScale = endScale;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Reset()
	{
		transform.position = initialPos;
		iTween.Stop(gameObject);
	}
	
	public void Pulse() {
		// With looptype loop, each cycle restarts from the current small scale, taking 2 × speed
		// seconds. The fade ping-pongs in half that time.
		iTween.ScaleTo(gameObject, 
			iTween.Hash (
				"x", initialScale.x, 
				"y", initialScale.y, 
				"z", initialScale.z,
				"time", 2.0f * speed, 
				"easetype", iTween.EaseType.easeOutSine, 
				"looptype", iTween.LoopType.loop
				)
		);
		
		iTween.ColorTo(gameObject, 
			iTween.Hash(
				"a", 1.0f,
				"time", 1.0f * speed,
				"easetype", iTween.EaseType.easeOutSine,
				"looptype", iTween.LoopType.pingPong)
		);
	}
	
	public void MoveToAndPlay(Vector3 pos) {
		iTween.Stop(gameObject);
		transform.position = pos;
		transform.localScale = endScale;
		Color color = renderer.material.color;
		color.a = 0.0f;
		renderer.material.color = color;
		Invoke("Pulse", 0.001f);
	}
}
