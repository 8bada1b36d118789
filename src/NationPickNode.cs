/*
 * Flag node in the nation picker. Painting sets its nation, flag texture and controller, and a
 * click passes the node to the controller's SelectNation unless it was painted as locked.
 */
using UnityEngine;

public class NationPickNode : MonoBehaviour {
	public Nationality nation;
	private NationPickController npcontrol;
	private bool isLocked;
	
	// Use this for initialization
	void Start () {
	
	}
	
	public void PaintNation(Nationality n, NationPickController c) {
		nation = n;
		renderer.material.color = Color.white;
		renderer.material.mainTexture = (Texture2D) Resources.Load("Textures/Flags/" + n.flagTextureName, typeof(Texture2D));
		npcontrol = c;
		isLocked = false;
	}

	public void PaintNationLocked(Nationality n, NationPickController c){
		nation = n;
		renderer.material.color = Color.white;
		renderer.material.mainTexture = (Texture2D) Resources.Load("Textures/Flags/padlock", typeof(Texture2D));
		// Locked nodes show a padlock texture and are turned -90 degrees about x.
		transform.localRotation = Quaternion.Euler(-90f, 0f, 0f);
		npcontrol = c;
		isLocked = true;
	}

	void OnMouseDown() {
		if( isLocked == false ){
			npcontrol.SelectNation (this);
		}
	}
}
