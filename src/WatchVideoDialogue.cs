/*
 * Offers a rewarded video through ConsoliAds and, when the ad completes, marks the session ad-free
 * and hides the offer.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class WatchVideoDialogue : MonoBehaviour {

	public GameObject VideoDialogue;
	public GameObject FailedVideoDialogue;
	public GameObject watchVideoButton;


	// Use this for initialization
	void Start () {
		// Paired with the removal in OnDestroy so the static event does not keep calling into a
		// destroyed dialog.
		ConsoliAds.onRewardedVideoAdCompletedEvent += OnVideoWatched;
	}

	void OnDestroy () {
		ConsoliAds.onRewardedVideoAdCompletedEvent -= OnVideoWatched;
	}

	public void OnPlayVideoButton()
	{
		ConsoliAds.Instance.ShowAd (6);
	}

	public void OnWatchVideoButton()
	{
		// Opens the video offer only when the ad is ready, and the failure dialog otherwise.
		if (ConsoliAds.Instance.IsAdAvailable (6)) {
			VideoDialogue.SetActive(true);
		} else {
			FailedVideoDialogue.SetActive (true);
		}
	}

	public void OnSkipButton()
	{
		VideoDialogue.SetActive (false);
	}

	public void OnSkipFialedButton()
	{
		FailedVideoDialogue.SetActive (false);
	}

	public void OnVideoWatched()
	{
		GameManager.Instance.isAdsFreeSeesion = true;
		watchVideoButton.SetActive (false);
		VideoDialogue.SetActive (false);

	}

}
