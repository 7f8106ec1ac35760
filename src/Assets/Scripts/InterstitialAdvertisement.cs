using UnityEngine;

public class InterstitialAdvertisement : MonoBehaviour
{
	public static string androidAdID = "YOUR_ANDROID_AD_UNIT_ID";

	public static string iOSAdmobID = "YOUR_IOS_AD_UNIT_ID";

	private void Start()
	{
		int num = PersistentStorage.loadData("int_ad_count", 0);
		if (num > 1)
		{
			if (!Globals.isPaidFor())
			{
				GoogleMobileAd.Init();
				GoogleMobileAd.StartInterstitialAd();
			}
			num = 0;
		}
		InterstitialAdvertisement.setCounter(num + 1);
	}

	public static void setCounter(int counter = 5)
	{
		PersistentStorage.saveData("int_ad_count", counter);
	}
}
