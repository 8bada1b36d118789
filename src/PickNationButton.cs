/*
 * Starts with its parent shifted 10 units right. Show slides it back once over one second, and
 * only after that does a click load the championship scene.
 */
using UnityEngine;

public class PickNationButton : MonoBehaviour {
	bool hidden = true;
	int offset = 10;
	
	// Use this for initialization
	void Start () {
		transform.parent.position = new Vector3(transform.parent.position.x + offset, transform.parent.position.y, transform.parent.position.z);
	}
		
	public void Show() {
		if(hidden) {
			iTween.MoveBy(transform.parent.gameObject, iTween.Hash("x", -offset, "time", 1));
			hidden = false;
		}
	}
	
	void OnMouseDown () {
		if(!hidden) {
			Application.LoadLevel("ChampionshipScene");
		}
	}
}
