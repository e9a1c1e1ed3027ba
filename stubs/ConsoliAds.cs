/*
 * Stand-in for the ConsoliAds ad SDK. An ad service is not rebuilt: each call is printed. Settings
 * the host can change: whether an ad is available (yes by default), the index of the rewarded
 * video (6), the app's package name (for the store page) and its product name. Showing the
 * rewarded video while an ad is available plays it to the end at once.
 */
using System;

public class ConsoliAds
{
	static ConsoliAds instance;

	public bool adAvailable = true;
	public int rewardedVideoIndex = 6;
	public string packageName = "com.example.spa";
	public string productName = "spa";

	public static event Action onRewardedVideoAdCompletedEvent;

	public static ConsoliAds Instance => instance ?? (instance = new ConsoliAds());

	public void ShowAd(int index)
	{
		if (!adAvailable)
		{
			UnityEngine.Engine.Print("ad " + index + " not available");
			return;
		}
		UnityEngine.Engine.Print("ad " + index);
		if (index == rewardedVideoIndex)
		{
			UnityEngine.Engine.Print("ad rewarded video watched");
			onRewardedVideoAdCompletedEvent?.Invoke();
		}
	}

	public bool IsAdAvailable(int index)
	{
		return adAvailable;
	}

	public void showAdmobBanner()
	{
		UnityEngine.Engine.Print("ad banner shown");
	}

	public void HideBanner()
	{
		UnityEngine.Engine.Print("ad banner hidden");
	}

	public string RateUsURL()
	{
		return "https://play.google.com/store/apps/details?id=" + packageName;
	}
}
