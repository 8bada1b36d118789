/*
 * One shop upgrade track. On start it reads the player's level for a track named "Control" or
 * "Spin", builds nodeNum nodes in a row colored by whether each level is owned, and shows the
 * player's gold. A click selects the track in the DescriptionController, which then calls
 * CanUpgrade and Upgrade. Upgrade pays, paints the next node, writes the level back to
 * Global.player, and refreshes the price and gold.
 */
using UnityEngine;

public class ShopUpgrade : MonoBehaviour {		
	public int currentLevel;
	public int nextUpgradeCost;
	public float totalSpace;
	public float padding;
	public int nodeNum = 1;
	public ShopUpgradeNode nodeTemplate;
	public string description;
	public DescriptionController descControl;
	public TextMesh goldTM;
	public TextMesh costTM;
	
	private ShopUpgradeNode[] nodes;
	private ArrowControl ac;

	// Use this for initialization
	void Start () {
		ac = FindObjectsOfType(typeof(ArrowControl))[0] as ArrowControl;
		switch (name) {
		case "Control":
			currentLevel = Global.player.upgradeControlLevel;
			break;
		case "Spin":
			currentLevel = Global.player.upgradeSpinningLevel;
			break;

		default:
			currentLevel = 0;
			break;
		}

		// Each level adds 500 on top of a base 500: at level 0 the next step costs 1000, at level
		// 3 it costs 2500.
		nextUpgradeCost = (currentLevel + 1) * 500 + 500;
		
		nodes = new ShopUpgradeNode[nodeNum];
		for (int i = 0; i < nodeNum; i++) {
			ShopUpgradeNode node = Instantiate (nodeTemplate) as ShopUpgradeNode;
			node.transform.parent = this.transform;
			// Nodes are spaced totalSpace / nodeNum apart after padding. With totalSpace 10 and
			// nodeNum 5, x is padding plus 0, 2, 4, 6 and 8.
			node.transform.localPosition = new Vector3 (padding + totalSpace * i / nodeNum, 0, 0);
			node.name = "Upgrade " + i;
			// Node i is green when currentLevel exceeds i, so level 2 fills nodes 0 and 1.
			node.PaintNode (currentLevel > i);
			nodes [i] = node;
		}
		
		goldTM.text = Global.player.moneys + string.Empty;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public bool CanUpgrade() {
		return currentLevel < nodeNum && Global.player.CanPay(nextUpgradeCost);
	}

	public void Upgrade() {
		// The level check comes first, so a maxed track never calls Pay.
		if (currentLevel < nodeNum && Global.player.Pay(nextUpgradeCost)) {
			nodes[currentLevel++].PaintNode(true);
			nextUpgradeCost = (currentLevel + 1) * 500 + 500;

			switch (name) {
			case "Control":
				Global.player.upgradeControlLevel = currentLevel;
				break;
			case "Spin":
				Global.player.upgradeSpinningLevel = currentLevel;
				break;
			}

			RefreshPrice();
			UpdateMoneys();
		}
	}

	public void Refresh() {
		switch (name) {
		case "Control":
			currentLevel = Global.player.upgradeControlLevel;
			break;
		case "Spin":
			currentLevel = Global.player.upgradeSpinningLevel;
			break;
		default:
			break;
		}
		nextUpgradeCost = (currentLevel + 1) * 500 + 500;
		// Finds the child nodes again instead of using the nodes field. It only paints owned nodes
		// green and never paints any back to red.
		ShopUpgradeNode[] nodes = GetComponentsInChildren<ShopUpgradeNode>();
		for (int i = 0; i < currentLevel; i++) {
			nodes[i].PaintNode(true);
		}
	}

	void OnMouseDown() {
		descControl.NewDesc(this);
		RefreshPrice();
		ac.Disable();
	}

	public void UpdateMoneys() {
		goldTM.text = Global.player.moneys + string.Empty;
	}

	private void RefreshPrice() {
		if (currentLevel < nodeNum) {
			costTM.text = "Cost: " + nextUpgradeCost + " G";
			costTM.renderer.enabled = true;
		} else {
			costTM.renderer.enabled = false;
		}
	}
}
