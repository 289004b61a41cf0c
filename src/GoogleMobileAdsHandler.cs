using UnityEngine;

public class GoogleMobileAdsHandler {
	private static GoogleMobileAdsHandler _instance;

	/// <summary>
	/// Created lazily on first use from the current Android activity, which shows the ads.
	/// </summary>
	public static GoogleMobileAdsHandler instance {
		get {
			if (_instance == null) {
				_instance = new GoogleMobileAdsHandler();
				// Works only on an Android player, because it needs the Java UnityPlayer class.
				AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				_instance.ads = jc.GetStatic<AndroidJavaObject>("currentActivity");
			}
			return _instance;
		}
	}

	private AndroidJavaObject ads;

	public void ShowInterstitial(){
		ads.Call("ShowInterstitial");
	}
}
