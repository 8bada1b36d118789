/*
 * Shows the name and description of the last selected shop upgrade, and shows the upgrade button
 * only while that upgrade can still be bought.
 */
using UnityEngine;

public class DescriptionController : MonoBehaviour {
	public TextMesh descriptionName;
	public TextMesh descriptionText;
	public GameObject descriptionPlane;
	private ShopUpgrade selectedUpgrade;
	public UpgradeButton upgradeButton;

	// Use this for initialization
	void Start () {
		descriptionName.text = string.Empty;
		descriptionText.text = "Select an upgrade";
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void NewDesc(ShopUpgrade su) {
		selectedUpgrade = su;
		descriptionName.text = su.name;
		descriptionText.text = su.description;
		upgradeButton.Toggle(selectedUpgrade.CanUpgrade());
	}

	public void UpgradeCurrent() {
		// Nothing happens until NewDesc has chosen an upgrade. After a purchase the button is
		// toggled again, so it hides once CanUpgrade turns false.
		if (selectedUpgrade) {
			selectedUpgrade.Upgrade();
			upgradeButton.Toggle(selectedUpgrade.CanUpgrade());
		}
	}
}
