/*
 * Button handlers for a menu, where two of them open external social profile pages through
 * Application.OpenURL.
 */
using UnityEngine;

public class Minibuttons : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	
	public void leaderboard()
	{
		
		
	}
	

	
	public void twitter()
	{
		Application.OpenURL("https://twitter.com/examplestudio");
		
	}
	
	public void facebook()
	{
		Application.OpenURL("https://www.facebook.com/examplestudio");
		
	}
	

	public void moreGames()
	{
		

		
	}
}
