/*
 * Clicking runs the shop controller's private RestoreAction through Invoke with zero delay.
 */
using UnityEngine;

public class CashShopRestore : MonoBehaviour {
	CashShopController control;
	
	void Awake() {
		control = FindObjectsOfType(typeof(CashShopController))[0] as CashShopController;
	}
	
	void OnMouseDown() {
		control.Invoke("RestoreAction", 0);
	}
}
