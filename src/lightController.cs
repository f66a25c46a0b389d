/*
 * Turns on at most one theme light during play, chosen by the saved theme, or turns on only the
 * character light for menus. gameLight rereads the preference on each call, which is why
 * ThemeControl saves the theme before asking for a refresh.
 */
using UnityEngine;

public class lightController : MonoBehaviour {
	
	public GameObject characterLight; 
	public GameObject light1;
	public GameObject light2;
	public GameObject light3;
	public GameObject light4;
	public int currentTheme;
	public bool debugLight;
	// Use this for initialization
	void Start () 
	{
		currentTheme = PlayerPrefs.GetInt("theme");
		debugLight = false;
		gameLight();
	}
	
	public void gameLight()
	{
		if(debugLight)Debug.Log("GAME Light Called");
		currentTheme = PlayerPrefs.GetInt("theme");
		light1.SetActive(false);
		light2.SetActive(false);
		light3.SetActive(false);
		light4.SetActive(false);
		characterLight.SetActive(false);
		
		// Saved values outside 0 to 3 leave every light off, including the character light.
		if(currentTheme == 0)light1.SetActive(true);
		if(currentTheme == 1)light2.SetActive(true);
		if(currentTheme == 2)light3.SetActive(true);
		if(currentTheme == 3)light4.SetActive(true);
	}
	
	public void UILight()
	{
		if(debugLight)Debug.Log("UI Light Called");
		light1.SetActive(false);
		light2.SetActive(false);
		light3.SetActive(false);
		light4.SetActive(false);
		// The theme lights stay off here whatever theme is saved.
		characterLight.SetActive(true);
	}
}
