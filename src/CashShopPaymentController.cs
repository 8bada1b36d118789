/*
 * Clicking starts a Google IAB purchase of Keys.sku; itemNum does not choose the product.
 */
using UnityEngine;

public class CashShopPaymentController : MonoBehaviour {
	public int itemNum;
	CashShopController control;
	
	void Awake() {
		control = FindObjectsOfType(typeof(CashShopController))[0] as CashShopController;
	}
	
	void OnMouseDown() {
		GoogleIAB.purchaseProduct(Keys.sku);
	}
}
