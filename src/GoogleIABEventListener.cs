/*
 * Receives Google Play billing callbacks and turns a purchase of the configured product into the
 * persistent purchase flag. Handlers are attached in OnEnable and detached in OnDisable, and the
 * object survives scene loads, so it keeps listening after the MainMenu load it triggers. Most
 * handlers only log. The inventory query result is fed through the purchase handler, so products
 * the player already owns are restored the same way as new purchases.
 */
using UnityEngine;
using System.Collections.Generic;


public class GoogleIABEventListener : MonoBehaviour
{
	void Awake()
	{
		DontDestroyOnLoad( gameObject );
	}


	void OnEnable()
	{
		// Listen to all events
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}
	
	
	void OnDisable()
	{
		// Remove all event handlers
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}

	void billingSupportedEvent()
	{
		Debug.Log( "billingSupportedEvent" );
	}
	
	
	void billingNotSupportedEvent( string error )
	{
		Debug.Log( "billingNotSupportedEvent: " + error );
	}
	
	
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Debug.Log( "queryInventorySucceededEvent" );
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
		
		// Replays every owned purchase through the purchase handler; a matching product found here
		// also sets the flag and reloads MainMenu.
		for( int i = 0; i < purchases.Count; i++ )
		{
			purchaseSucceededEvent( purchases[i] );
		}
	}
	
	
	void queryInventoryFailedEvent( string error )
	{
		Debug.Log( "queryInventoryFailedEvent: " + error );
	}
	
	private void purchaseCompleteAwaitingVerificationEvent(string purchaseData, string signature)
	{
		Debug.Log( "purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature );
	}
	
	
	/// <summary>
	/// Accepts the product named by Keys.sku and, in development builds, the Android test product
	/// id. Either one sets and persists the purchase flag, removes the banner and loads the
	/// MainMenu scene.
	/// </summary>
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log ("purchase.packageName  " +purchase.productId);
		
		if(purchase.productId == Keys.sku)
		{
			Global.purchaseDone = true;
            Global.UpdateCashStatus(Global.purchaseDone);
            
			Debug.Log("Transaction succesful");

			AdsHandler.RemoveBannerFromView();
			
			Debug.Log("purchase done");
            Application.LoadLevel("MainMenu");
			
			
        }
		if(Debug.isDebugBuild && purchase.productId == "android.test.purchased")
		{
			Global.purchaseDone = true;
            Global.UpdateCashStatus(Global.purchaseDone);
			
			Debug.Log("Transaction succesful");

			AdsHandler.RemoveBannerFromView();
			
			Debug.Log("purchase done");
            Application.LoadLevel("MainMenu");
        }
	}
	
	
	void purchaseFailedEvent( string error )
	{
		Debug.Log( "purchaseFailedEvent: " + error );		
	}
	
	
	void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( "consumePurchaseSucceededEvent: " + purchase );
	}
	
	
	void consumePurchaseFailedEvent( string error )
	{
		Debug.Log( "consumePurchaseFailedEvent: " + error );
	}

}
