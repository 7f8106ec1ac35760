/*
 * Handles a single in-app purchase that removes ads, through the Android and iOS store managers.
 * init registers the product and the event callbacks, then starts loading the store. isInited
 * turns true only once the store reports ready: on iOS when store kit is initialized, on Android
 * after billing setup and then a successful product retrieval. Until then, purchase and restore
 * calls only show a "still connecting" message. Each success path ends in removeAds, which saves
 * the paid flag through PersistentStorage and reloads the main menu scene.
 */
using UnityEngine;
using UnionAssets.FLE;

public class PaymentHandler : MonoBehaviour {


	private static string IOS_REMOVE_ADS_ID = "winkel_ball_unlock";
	private static string ANDROID_REMOVE_ADS_ID = "winkel_ball_unlock";
	/// <summary>
	/// Storage key for the paid flag, separate from the store product IDs; removeAds writes it and
	/// hasPaidFor reads it.
	/// </summary>
	public static string PAYMENT_ITEM_AD_REMOVE = "full_version";
	private static string paidString = "yes";
	private static string unpaidString = "no";


	public const string base64EncodedPublicKey = "YOUR_BASE64_ENCODED_PUBLIC_KEY";
	/// <summary>
	/// Set by OnStoreKitInited on iOS or OnRetreiveProductsFinished on Android and never reset;
	/// init registers only while it is false.
	/// </summary>
	private static bool isInited = false;

	public static bool hasPaidFor(string item) 
	{
		// Compares the stored value for item against paidString.
		return PersistentStorage.isEqual(item, paidString, true);
	}

	public static void setPaidFor(string item)
	{
		PersistentStorage.saveData(item, paidString, true);
	}

	public static void purchaseAdUnlock() 
	{
		if (isInited) 
		{
			// Only the current platform's branch runs; on any other platform, such as the editor,
			// the call does nothing.
			if(Application.platform == RuntimePlatform.Android) SA_Singleton<AndroidInAppPurchaseManager>.instance.purchase(ANDROID_REMOVE_ADS_ID);
			if(Application.platform == RuntimePlatform.IPhonePlayer) IOSInAppPurchaseManager.instance.buyProduct (IOS_REMOVE_ADS_ID);
		} 
		else 
		{
			if(Application.platform == RuntimePlatform.Android) AndroidMessage.Create ("Loading", "Still connecting to store...");
			if(Application.platform == RuntimePlatform.IPhonePlayer) IOSNativePopUpManager.showMessage("Loading","Still connecting to store...");
		}
	}

	public static void restorePuchases() {
		if (isInited) 
		{
			// Android restore re-checks the inventory loaded during setup rather than sending a
			// new store request.
			if(Application.platform == RuntimePlatform.Android) UpdateStoreData();
			if(Application.platform == RuntimePlatform.IPhonePlayer) IOSInAppPurchaseManager.instance.restorePurchases ();
		} 
		else 
		{
			if(Application.platform == RuntimePlatform.Android) AndroidMessage.Create ("Loading", "Still connecting to store...");
			if(Application.platform == RuntimePlatform.IPhonePlayer) IOSNativePopUpManager.showMessage("Loading","Still connecting to store...");
		}
	}

	public static void init() 
	{
		if (!isInited) 
		{

			if(Application.platform == RuntimePlatform.Android)
			{
				SA_Singleton<AndroidInAppPurchaseManager>.instance.addProduct (ANDROID_REMOVE_ADS_ID);
				SA_Singleton<AndroidInAppPurchaseManager>.instance.addEventListener ("on_product_purchased", OnProductPurchased);
				SA_Singleton<AndroidInAppPurchaseManager>.instance.addEventListener ("on_product_consumed", OnProductConsumed);
				SA_Singleton<AndroidInAppPurchaseManager>.instance.addEventListener ("on_billing_setup_finished", OnBillingConnected);
			
				// The store is loaded after the listeners are added, so the setup-finished event
				// has a handler when it arrives.
				SA_Singleton<AndroidInAppPurchaseManager>.instance.loadStore(base64EncodedPublicKey);

			}
			if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				IOSInAppPurchaseManager.instance.addProductId (IOS_REMOVE_ADS_ID);
				IOSInAppPurchaseManager.instance.addEventListener("restore_transaction_failed", onRestoreTransactionFailed);
				IOSInAppPurchaseManager.instance.addEventListener("verification_response", onVerificationResponse);
				IOSInAppPurchaseManager.instance.addEventListener ("store_kit_initialized", OnStoreKitInited);
				IOSInAppPurchaseManager.instance.OnTransactionComplete += OnTransactionComplete;

				IOSInAppPurchaseManager.instance.loadStore ();

			}
			
		}
	}
	private static void OnTransactionComplete(IOSStoreKitResponse response) {
		// Analytics counts only new purchases, not restored ones.
		if(response.state == InAppPurchaseState.Purchased) {
			GoogleAnalytics.Client.SendEventHit("purchase", "remove_ads", "ios", 1);
		}

		
		switch(response.state) {
			case InAppPurchaseState.Purchased:
			case InAppPurchaseState.Restored:
					var recieptString = PersistentStorage.loadData("ios_unlock_receipt", string.Empty);
					// Only the first receipt is kept; later purchases or restores don't overwrite
					// it, and onVerificationResponse compares against this saved value.
					if(recieptString == string.Empty) {
						PersistentStorage.saveData ("ios_unlock_receipt", response.receipt , false);
					}

					IOSNativePopUpManager.showMessage("Purchase Successful", "Ads have now been removed.");
					removeAds();

				break;
				
			case InAppPurchaseState.Failed:
					IOSNativePopUpManager.showMessage("Fail", "Purchase Failed.");
				break;    
		}
	}

	private static void onRestoreTransactionFailed() {
		IOSNativePopUpManager.showMessage("Fail", "Restore Failed.");
	}

	private static void onVerificationResponse(CEvent e)
	{
		var response = e.data as IOSStoreKitVerificationResponse;
		var recieptString = PersistentStorage.loadData("ios_unlock_receipt", string.Empty);
		// Ads are removed only when the verified receipt equals the one saved in
		// OnTransactionComplete.
		if(response.receipt == recieptString) {
		  IOSNativePopUpManager.showMessage("Success", "Ads have now been removed.");
			removeAds();
		} else {
			IOSNativePopUpManager.showMessage("Fail", "Unable to complete transaction.");
		}
	}

	private static void OnStoreKitInited()
	{
		// Unsubscribing makes this a one-time handler.
		IOSInAppPurchaseManager.instance.removeEventListener ("store_kit_initialized", OnStoreKitInited);
		isInited = true;
	}

	//Android
	private static void OnProductPurchased(CEvent e) {
		BillingResult result =  e.data as BillingResult;
		if(result.isSuccess) {
			AndroidMessage.Create("Success", "Ads have now been removed.");	
			removeAds();
		} else {
			AndroidMessage.Create("Product Purchase Failed", result.response.ToString() + " " +  result.message);
		}		
	}
	
	private static void OnProductConsumed(CEvent e) {
		BillingResult result =  e.data as BillingResult;
		
		if(result.isSuccess) {
			AndroidMessage.Create("Success", "Ads have now been removed.");	
			// On Android, analytics is sent when the product is consumed rather than when it is
			// purchased.
			GoogleAnalytics.Client.SendEventHit("purchase", "remove_ads", "android", 1);
			removeAds();
		} else {
			AndroidMessage.Create("Product Purchase Failed", result.response.ToString() + " " +  result.message);
		}		
	}

	private static void OnBillingConnected(CEvent e) {
		var result = e.data as BillingResult;
		
		// The listener is removed before the result is checked; after a failed setup isInited
		// stays false, so the next init call registers it again.
		SA_Singleton<AndroidInAppPurchaseManager>.instance.removeEventListener ("on_billing_setup_finished", OnBillingConnected);
		if(result.isSuccess) {
			
			//Store connection is Successful. Next we loading product and customer purchasing details
			SA_Singleton<AndroidInAppPurchaseManager>.instance.addEventListener ("on_retrieve_produc_finished", OnRetreiveProductsFinished);
			SA_Singleton<AndroidInAppPurchaseManager>.instance.retrieveProducDetails();
		}
	}
	
	private static void OnRetreiveProductsFinished(CEvent e) {
		BillingResult result =  e.data as BillingResult;
		SA_Singleton<AndroidInAppPurchaseManager>.instance.removeEventListener ("on_retrieve_produc_finished", OnRetreiveProductsFinished);
		if(result.isSuccess) {
			// Android counts as ready only after product details arrive, so the inventory is
			// loaded before UpdateStoreData reads it.
			isInited = true;
			UpdateStoreData();
		} else {
			AndroidMessage.Create("Connection Response" ,result.response.ToString() + " " +  result.message);
		}
	}
	
	private static void UpdateStoreData() {
		// Runs after setup and on each Android restore; if the product is already owned, ads are
		// removed without a new purchase.
		if(SA_Singleton<AndroidInAppPurchaseManager>.instance.inventory.IsProductPurchased(ANDROID_REMOVE_ADS_ID)) {
			AndroidMessage.Create("Success", "Restored previous purchase.");
			removeAds();
		}
	}

	private static void removeAds() {
		setPaidFor(PAYMENT_ITEM_AD_REMOVE);
		// Reloading the scene starts its objects again after the paid flag has been saved.
		Application.LoadLevel("mainmenu");
	}
}
