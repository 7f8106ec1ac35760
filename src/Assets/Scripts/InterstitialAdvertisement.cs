/*
 * Counts scene starts in storage and shows an interstitial ad when the stored count is above 1,
 * unless the game is paid for.
 */
using UnityEngine;

public class InterstitialAdvertisement : MonoBehaviour
{
	public static string androidAdID = "YOUR_ANDROID_AD_UNIT_ID";

	public static string iOSAdmobID = "YOUR_IOS_AD_UNIT_ID";

	private void Start()
	{
		int adCount = PersistentStorage.loadData("int_ad_count", 0);
		// From 0, the stored count goes 1, then 2, then an ad shows and the count restarts at 1.
		// After the first two starts, an ad runs every other start.
		if (adCount > 1)
		{
			if (!Globals.isPaidFor())
			{
				GoogleMobileAd.Init();
				GoogleMobileAd.StartInterstitialAd();
			}
			adCount = 0;
		}
		setCounter(adCount + 1);
	}

	/// <summary>
	/// The default of 5 makes the next Start show an ad, since 5 is above 1.
	/// </summary>
	public static void setCounter(int counter = 5)
	{
		PersistentStorage.saveData("int_ad_count", counter);
	}
}
