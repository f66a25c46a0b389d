using UnityEngine;
using UnityEngine.UI;
using ChartboostSDK;

public class AdsController : MonoBehaviour {
	public Button RewardButton;
	public Text CoinText;
	public FaderController FaderCtrl;

	GameObject musicManager;

	private bool hasMoreApps;
	private bool showingAd;
	private bool rewardAdShown;
	private bool rewardAdAlreadyCached;
	private int frameCount;
	private int rewardInterval = 5;
	private int rewardTracker;
	private int adTracker;
	private bool alwaysShowAd;

	private string platformStaticAdLocation;
	private MonoBehaviour ezButton;

	void Start() {
		// Every interstitial cache, check and show uses this one location name.
		platformStaticAdLocation = "Turtle_Android_Static";

		Debug.Log("!!!! AdsController Start()");
		ezButton = GameObject.FindGameObjectWithTag("buttonScripts").GetComponent("ezButtonsInGame") as MonoBehaviour;
		musicManager = GameObject.Find("_microManager");
		adTracker = PlayerPrefs.GetInt("adtracker");
		rewardTracker = PlayerPrefs.GetInt("rewardtracker");
		// PlayerPrefs.GetInt returns 0 for a missing key, so a first launch starts at 1 and the
		// reward button is eligible on the first round.
		if (rewardTracker == 0) {
			rewardTracker = 1;
			PlayerPrefs.SetInt("rewardtracker", 1);
		}

		rewardAdShown = false;

		// if we enter the Start() that means the ad has already been shown or there wasn't that has been cached yet.
		if (!Chartboost.hasInterstitial(CBLocation.locationFromName(platformStaticAdLocation))) {
			// if the ad was not cached, let's cache it now.
			Chartboost.cacheInterstitial(CBLocation.locationFromName(platformStaticAdLocation));
		}
		if (!Chartboost.hasRewardedVideo(CBLocation.GameOver)) {
			Chartboost.cacheRewardedVideo(CBLocation.GameOver);
		}

		// After some testing it looks like the "autocache" feature is causing the ad to display too often.
		// it doesn't work the way I would expected and it's not documented well, so let's just disable it.
		Chartboost.setAutoCacheAds(false);
	}

	public void ShowInterstitialAd() {
		Debug.Log("Interstitial is supposed to be shown");
		// show the ad
		if (Chartboost.hasInterstitial(CBLocation.locationFromName(platformStaticAdLocation))) {
			Chartboost.showInterstitial(CBLocation.locationFromName(platformStaticAdLocation));
		} else {
			Debug.Log("failed to show interstitial because it is not cached.");
		}
	}

	public void ShowRewardedAd() {
		Debug.Log("REWARD is supposed to be shown");

		if (Chartboost.hasRewardedVideo(CBLocation.GameOver)) {
			Chartboost.showRewardedVideo(CBLocation.GameOver);
		}
	}

	public void MoreAppsButtonPressed() {
		Chartboost.showMoreApps(CBLocation.Default);
	}

	public void Restart() {
		Debug.Log("!!!! AdsController Restart()");

		rewardTracker++;
		PlayerPrefs.SetInt("rewardtracker", rewardTracker);

		// After a completed reward video the round restarts directly, and neither the play counter
		// nor the interstitial check advances.
		if (rewardAdShown) {
			retry();
		} else {
			adTracker++;
			PlayerPrefs.SetInt("adtracker", adTracker);

			bool shouldShowAd = false;
			// Interstitials come only on plays 3, 8, 15 and 20, and only when one is already
			// cached, so an uncached ad never stalls the round.
			if (adTracker == 3 || adTracker == 8 || adTracker == 15 || adTracker == 20) {
				if (Chartboost.hasInterstitial(CBLocation.locationFromName(platformStaticAdLocation))) {
					Debug.Log("show add because adTracker is 3, 8, 15, or 20");
					shouldShowAd = true;
				}
			}

			if (adTracker > 20) {
				// The int overload of Random.Range excludes the upper bound, so this draws 1 to 5
				// and past play 20 an ad shows about one round in five.
				int randomInt = Random.Range(1,6);
				if (randomInt == 3 && Chartboost.hasInterstitial(CBLocation.locationFromName(platformStaticAdLocation))) {
					Debug.Log("show add from random because we are over 20 plays");
					shouldShowAd = true;
				}
			}

			if (alwaysShowAd) {
				Debug.Log("show add because alwaysShowAd == true");
				shouldShowAd = true;
			}

			if (shouldShowAd) {
				showingAd = true;
				ShowInterstitialAd();
			}

			// When an ad is on screen, the game-over fade and retry wait for onInterstitialAdEnded
			// so the round doesn't restart underneath the ad.
			if (!showingAd) {
				FaderCtrl.PlayGameOver();
				retry();
			}
		}
	}

	void retry() {
		Debug.Log("!!!! AdsController retry()");
		ezButton.SendMessage("retry");
	}

	bool shouldShowRewardedAdButton() {
		bool shouldShow = false;
		if (rewardTracker == 1 || rewardTracker == 3 || rewardTracker == 5) {
			Debug.Log("Reward Tracker was " + rewardTracker.ToString() + ". should show button");
			shouldShow = true;
		} else if (rewardTracker > 5) {
			// This draws 1 to 8, so past round 5 the button appears about one time in eight.
			int randomInt = Random.Range(1,9);
			if (randomInt == 3) {
				Debug.Log("reward tracker randomly selected. should show button");
				shouldShow = true;
			}
		}

		if (alwaysShowAd) {
			Debug.Log("show reward button because alwaysShowAd == true");
			shouldShow = true;
		}

		if (shouldShow) {
			// Everytime we want to show the ad, we need to clear out the "DidShowRewardedAd" counter.
			// In that way we will know whether or not we are supposed to show the button again.
			PlayerPrefs.SetInt("DidShowRewardedAd", 0);
			return true;
		} else {
			// we don't want to show the button.
			// but is the button already shown? If so we need to keep it.
			int didNotClick = PlayerPrefs.GetInt("DidShowRewardedAd");
			// A key that was never written also reads as 0 here, so the button is kept until a
			// completed video stores 1.
			if (didNotClick == 0) {
				// didNotClick was 0. Meaning that user did not click previous time.
				// so we need to keep showing.
				Debug.Log("Button was shown last time but not clicked. Should show button");
				return true;
			}
		}

		Debug.Log("button should not show");
		return false;
	}

	public void ShowButtonIfCached() {
		bool shouldShowButton = shouldShowRewardedAdButton();
		if (shouldShowButton) {
			if (Chartboost.hasRewardedVideo(CBLocation.GameOver)) {
				Debug.Log("Ad was cached, showing button");
				RewardButton.gameObject.SetActive(true);
			} else {
				// Ad was not cached, cache it now.
				Debug.Log("Ad was not cached, cache it now");
				// The button is not shown now; it can appear on a later call once the video has
				// finished caching.
				Chartboost.cacheRewardedVideo(CBLocation.GameOver);
			}
		}
	}

	void OnEnable() {
		// Listen to all impression-related events
		Chartboost.didDismissInterstitial += onInterstitialAdEnded;
		Chartboost.didDismissRewardedVideo += onRewardedAdEnded;
		Chartboost.didCompleteRewardedVideo += onRewardedVideoCompleted;
		Chartboost.didFailToLoadInterstitial += onAdLoadFailed;
		Chartboost.didFailToLoadRewardedVideo += onAdLoadFailed;

		Chartboost.shouldDisplayInterstitial += adStarted;
		Chartboost.shouldDisplayRewardedVideo += adStarted;
	}

	void OnDisable() {
		// Remove event handlers
		Chartboost.didDismissInterstitial -= onInterstitialAdEnded;
		Chartboost.didDismissRewardedVideo -= onRewardedAdEnded;
		Chartboost.didCompleteRewardedVideo -= onRewardedVideoCompleted;
		Chartboost.didFailToLoadInterstitial -= onAdLoadFailed;
		Chartboost.didFailToLoadRewardedVideo -= onAdLoadFailed;

		Chartboost.shouldDisplayInterstitial -= adStarted;
		Chartboost.shouldDisplayRewardedVideo -= adStarted;
	}

	void onInterstitialAdEnded(CBLocation location) {
		Debug.Log("Interstitial ad ended");

		FaderCtrl.PlayGameOver();
		// The ezButtonsInGame component is looked up again here through the buttonScripts tag, so
		// that object must still exist when the ad closes.
		GameObject.FindGameObjectWithTag("buttonScripts").GetComponent("ezButtonsInGame").SendMessage("retry");
		// Music is reactivated once the player returns from the ad.
		musicManager.SetActive(true);
	}

	void onRewardedAdEnded(CBLocation location) {
		Debug.Log("Rewarded ad ended");
		musicManager.SetActive(true);
	}

	void onRewardedVideoCompleted(CBLocation location, int reward) {
		// Add to current coins.
		int currCoins = PlayerPrefs.GetInt("coins");
		currCoins += reward;
		PlayerPrefs.SetInt("coins", currCoins);
		CoinText.text = "Coins: " + currCoins;
		RewardButton.gameObject.SetActive(false);
		rewardAdShown = true;
		Debug.Log("onRewardedVideoCompleted(), rewardAdShown set to true");
		// Storing 1 stops the "shown but not clicked" rule from bringing the button back next
		// round.
		PlayerPrefs.SetInt("DidShowRewardedAd", 1);
		musicManager.SetActive(true);
	}

	void onAdLoadFailed(CBLocation location, CBImpressionError err) {
		// Load failures only matter while an interstitial was requested from Restart; then retry
		// runs here so the game continues without the dismiss callback.
		if (!showingAd) {
			return;
		}

		Debug.Log("Ad load failed");

		GameObject.FindGameObjectWithTag("buttonScripts").GetComponent("ezButtonsInGame").SendMessage("retry");
	}

	/// <summary>
	/// Returning false tells Chartboost not to display the impression, so it only proceeds while
	/// one of the two ads is cached.
	/// </summary>
	bool adStarted(CBLocation location) {
		if (Chartboost.hasRewardedVideo(CBLocation.GameOver) || Chartboost.hasInterstitial(CBLocation.locationFromName(platformStaticAdLocation)))
			return true;
		return false;
	}
}
