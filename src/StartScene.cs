/*
 * Drives the title screen. Escape toggles an exit menu, the start path fades out and loads the
 * controls2 scene, and other handlers quit or open social pages. menuOpein records whether the
 * exit menu is showing, so Escape knows whether to open or close it.
 */
using UnityEngine;
using System.Collections;

	public class StartScene : MonoBehaviour {
	
	public GameObject fader;
	public GameObject loadingText;
	public GameObject startButton;
	public GameObject exitMenu;
	public bool menuOpein = false;
	// Use this for initialization
	
	void Awake ()
	{
	}
	
	// Use this for initialization
	void Start ()
	{
		
		// WaitForSeconds follows scaled time, so the loading coroutine would never resume if an
		// earlier scene had left timeScale at 0.
		Time.timeScale = 1.0f;
	}
	

	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown(KeyCode.Escape)) {
      if (!menuOpein)openExitMenu(); else if (menuOpein)closeMenu(); }
	}
	
	
	public void loadHub()
	{
		iTweenEvent.GetEvent (fader, "fadeOut").Play ();
		// The coroutine runs alongside the fade, and the scene change comes 1.5 seconds after this
		// call.
		StartCoroutine(loadHubLoadingScreen());
	}
	
	
	public IEnumerator loadHubLoadingScreen()
	{
		// Half a second lets the fade play before the start button is swapped for the loading
		// text.
		yield return new WaitForSeconds (0.5f);
		startButton.SetActive(false);
		loadingText.SetActive(true);
		yield return new WaitForSeconds (1);
		Application.LoadLevel("controls2");


	}
	
	public void openExitMenu()
		{
			
					exitMenu.gameObject.SetActive(true);
			menuOpein = true;
		}

	public void closeMenu()
		{
					exitMenu.gameObject.SetActive(false);
			menuOpein = false;
		}
		

	public void quitGame()
		{
			Application.Quit();
			
 
		}	




	
	
	public void testAd()
	{


	}
	
	public void showScores()
	{

		
		
		
	}
	
	
	
	public void twitter()
	{
		Application.OpenURL("http://www.twitter.com/samplegames");
		
	}
	
	public void facebook()
	{
		Application.OpenURL("http://www.facebook.com/samplegames");
		
	}
	

}
