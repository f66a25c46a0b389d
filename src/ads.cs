/*
 * Counts calls to adLogic and decides when to request an ad, while the ad methods themselves only
 * write log lines. DontDestroyOnLoad keeps this object and its counter alive across scene loads.
 */
using UnityEngine;

public class ads : MonoBehaviour {

public int adTracker = 1;


 public int ShowAdChance = 1;   

// Use this for initialization
void Awake () 
		{		  
		DontDestroyOnLoad (gameObject);
		InitAds();
		}
		
	
	
	
	//Initialize Google Ads
	public void InitAds() {
		Debug.Log("init google ads called");
    }

	// Chache Ads
	public void cacheAd() {
		Debug.Log("cached ad google");
    }

    // Show Ads
   public void showAd() {
		
		Debug.Log("google ad called");
    }
	
	public void adLogic () 
	
	{
		
		adTracker = adTracker + 1;
		PlayerPrefs.SetInt("adtracker", adTracker);
		
		// The counter starts at 1 and rises before this test, so ads fall on the 2nd, 7th, 14th
		// and 19th calls.
		if (adTracker == 3 || adTracker == 8 || adTracker == 15 || adTracker == 20 )
		{
		
			showAd ();
			Debug.Log("show add logic under 20 plays");
			
		}
		
		
		if (adTracker > 20 )
		{
	
			// Integer Random.Range excludes 6, so the roll is 1 to 5. Once the counter passes 20,
			// an ad shows with a one in five chance.
			ShowAdChance = Random.Range(1,6);
			
			if (ShowAdChance == 3){
			
				showAd();
				Debug.Log("show add from random because we are over 20 plays");
			
			
		}
	}
}	
 
}
