/*
 * Starts the model on ready, then idle; DefendAt cross-fades to throw and eases the object to a
 * position after 0.2 s.
 */
using UnityEngine;

public class AnimTmp : MonoBehaviour {

	void Start () {
		animation.Play("ready");
		animation.PlayQueued("idle");
	}
	
	void Update ()
	{
	}
	
	public void DefendAt(Vector3 pos)
	{
		animation.CrossFade("throw", 0.1f);
		iTween.MoveTo(gameObject, iTween.Hash(
			"position", pos,
			"delay", 0.2f,
			"time", 1.0f,
			"easetype", iTween.EaseType.easeInOutSine
			));
	}
}
