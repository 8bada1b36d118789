using UnityEngine;

public class ShopUpgradeNode : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PaintNode(bool unlocked) {
		renderer.material = unlocked ? (Material) Resources.Load("Materials/SolidMats/SolidGreen") : (Material) Resources.Load("Materials/SolidMats/SolidRed");
	}
}
