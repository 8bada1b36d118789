/*
 * Shows one nation on a splash: its name on every text mesh, and its flag texture, loaded from
 * Resources by file name, on a renderer turned by the nation's display rotation.
 */
using UnityEngine;

public class ChampNationSplash : MonoBehaviour {

	public TextMesh[] tms;
	
	public MeshRenderer ren;
	
	void Start () {
		enabled = false;
	}
	
	public void SetNation(Nationality n) {
		
		foreach(TextMesh tm in tms) {
			tm.text = n.name;
		}
		
		ren.material.color = Color.white;
		ren.material.mainTexture = Resources.Load("Textures/Flags/" + n.flagTextureName, typeof(Texture2D)) as Texture2D;
		ren.transform.localRotation = Quaternion.Euler(-90, 0, n.displayRotation);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
