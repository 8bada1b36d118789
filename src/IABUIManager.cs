/*
 * Starts Google Play billing with the app key in Awake and queries ownership of the listed
 * products in Start, so initialization runs before the query; results arrive as GoogleIABManager
 * events, which GoogleIABEventListener handles.
 */
using UnityEngine;
using Prime31;


public class IABUIManager : MonoBehaviourGUI
{	
	private string[] skus = new string[]
	{
		Keys.sku,
		"android.test.purchased",
	};
	

	
	void Awake()
	{
		
		
		GoogleIAB.init( Keys.androidIABkey);
		
	}

	
	void Start()
	{
		GoogleIAB.queryInventory(skus);
	}
	
	public static void purchaseProduct(string sku)
	{
		GoogleIAB.purchaseProduct(sku);
	}
	
	public static void consumeProduct(string sku)
	{
		GoogleIAB.consumeProduct(sku);
	}
	
}
