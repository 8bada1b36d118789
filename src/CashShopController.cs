/*
 * Keeps the shop screen's overlay and purchase state in step with store events. The result
 * handlers show or hide a text overlay by flipping the sign of its local z, and none of them is
 * called from inside this class. A completed purchase is recorded into Global, and the offer pane
 * and restore button are hidden once Global.purchaseDone is set. RestoreAction polls once a second
 * until LoadedProducts has set Global.appstoreInit.
 */
using UnityEngine;

public class CashShopController : MonoBehaviour {
	public PaneController pane;
	public GameObject restoreButton;
	public GameObject overlay;
	public TextMesh overlayTM;
	public bool productsLoaded = false;
	bool purchaseDone = false;
	string[] ids = new string[]{"com.zensazo_entertainment.soccer.disableads"};
	public int pendingPurchase = -1;
	
	void Awake() {
		AdsHandler.DisplayWithRotation(Keys.placementNameFullscreenRotation, Keys.placementNameFullscreenRotation4);
	}
	
	// Use this for initialization
	void Start () {
		purchaseDone = Global.purchaseDone;
		UpdateOfferStatus();
	}
	
	public void RequestItemAppstore(int num) {
		Debug.Log("Requesting item: " + num);
		if(productsLoaded) {
			ShowOverlayWithText("Retrieving product info\nPlease wait");
		} else {
			// Before the product list has loaded, the request number is only stored, and
			// LoadedProducts sets it back to -1.
			pendingPurchase = num;
		}
	}
	
	void TransactionSuccessful(string response) {
		// UpdateOfferStatus reads Global.purchaseDone, not this field, so the pane hides only if
		// Global.UpdateCashStatus has updated that flag.
		purchaseDone = true;
		Global.UpdateCashStatus(purchaseDone);
		UpdateOfferStatus();
		Debug.Log("Transaction succesful");
		HideOverlay();
	}
	
	void TransactionCancelled() {
		Debug.Log("Transaction cancelled");
		HideOverlay();
	}
	
	void UserCantMakePayments() {
		Debug.Log("User cant make payments in AppStore");
		HideOverlay();
	}
	
	void CallBackMethod(string s) {
		Debug.Log("RECEIVED CALLBACK FROM IOS: " + s);
	}
	
	public void UpdateOfferStatus() {
		if(Global.purchaseDone) {
			pane.Hide();
			restoreButton.SetActive(false);
		}
	}
	
	void LoadingProducts() {
		ShowOverlayWithText("Contacting AppStore\nPlease wait");
	}
	
	void LoadedProducts() {
		HideOverlay();
		Global.appstoreInit = true;
		productsLoaded = true;
		if(pendingPurchase != -1) {
			pendingPurchase = -1;
		}
	}
	
	void ShowOverlayWithText(string s) {
		Vector3 localVec = overlay.transform.localPosition;
		// Positive z shows the overlay and negative z hides it, and using Abs keeps repeated calls
		// from flipping it back.
		localVec.z = Mathf.Abs(localVec.z);
		overlay.transform.localPosition = localVec;
		overlayTM.text = s;
	}
	
	void HideOverlay() {
		Vector3 localVec = overlay.transform.localPosition;
		localVec.z = -Mathf.Abs(localVec.z);
		overlay.transform.localPosition = localVec;
	}
	
	void RestoreAction() {
		if(Global.appstoreInit) {
			ShowOverlayWithText("Retrieving product info\nPlease wait");
		} else {
			// Retries every second until LoadedProducts sets Global.appstoreInit, so a restore
			// tapped early waits for the product list.
			Invoke("RestoreAction", 1);
		}
	}
}
