/*
 * Switches the visual theme among four values and stores the choice under the "theme" PlayerPrefs
 * key, which lightController and SkyLoader also read. Each set method assigns currTheme and saves
 * the preference, then calls updateTheme. updateTheme enables the matching item group, messages
 * the objects tagged themed with the theme's method name, and asks the object tagged
 * lightController to refresh its lights. Start restores the saved theme, so the last choice
 * carries over between runs.
 */
using UnityEngine;

public class ThemeControl : MonoBehaviour {

	/// <summary>
	/// Values 0 to 3 are the numbers saved in PlayerPrefs and compared by lightController and
	/// SkyLoader, so reordering them changes what saved values mean.
	/// </summary>
	public enum themesEnum { DAY, NIGHT, THEME_3, THEME_4, TOTAL_THEMES /* <- total number of themes, keep it as last item before END */};
	
	

	// holds which ever theme is currently set
	public themesEnum currTheme;
	
	
	// reference any game objects that need their material  swapped
	public GameObject[] themedItems;
	public GameObject items_day; 
	public GameObject items_night; 
	public GameObject items_Candy;
	public GameObject items_Dungeon;
	public GameObject badguyLight;
	
	public ThemeControl ()
	{
		
		// Start replaces this with the saved value. A missing key reads as 0, which is DAY.
		currTheme = themesEnum.DAY;
		
	}
	
	// Use this for initialization
	void Start () {
	
		currTheme =  (themesEnum)PlayerPrefs.GetInt("theme");
		updateTheme();
	}
	
	
	public void setDay()
	{
		
		currTheme = themesEnum.DAY;
		// Saved before updateTheme, so scripts reading the preference during the update see the
		// new value.
		PlayerPrefs.SetInt("theme", (int)themesEnum.DAY);
		updateTheme();
		
	}
	
	public void setNight()
	{
		
		currTheme = themesEnum.NIGHT;
		PlayerPrefs.SetInt("theme", (int)themesEnum.NIGHT);
		updateTheme();
		
	}
	
	public void setCandy()
	 {
	 	currTheme = themesEnum.THEME_3;
		PlayerPrefs.SetInt("theme", (int)themesEnum.THEME_3);
		updateTheme();
	 }

	public void setDungeon()
	 {
	 	currTheme = themesEnum.THEME_4;
		PlayerPrefs.SetInt("theme", (int)themesEnum.THEME_4);
		updateTheme();
	 }


	public void randomTheme()
	{
		// picks day or night at random
		int theme = (int) Random.Range(0.0f, 1.9f);
		currTheme = (themesEnum)theme;
		PlayerPrefs.SetInt("theme", theme);
		updateTheme();
	}

	public void gameLight()
	{
		// The component is looked up by its type name, and its gameLight turns on the light that
		// matches the saved theme.
		GameObject.FindGameObjectWithTag("lightController").GetComponent("lightController").SendMessage("gameLight");
	}
	
	public void UILight()
	{
		// The lightController's UILight turns off all theme lights and turns on only the character
		// light.
		GameObject.FindGameObjectWithTag("lightController").GetComponent("lightController").SendMessage("UILight");
	}
	
	
	public void updateTheme()
	{
		// alright, grab all the gameObjects that have a tagged themebased
		switch (currTheme)
        {

            case themesEnum.DAY: 
            
			items_day.SetActive(true);
			items_night.SetActive(false);
            items_Candy.SetActive(false);
			items_Dungeon.SetActive(false);
             // badguyLight is switched on only in the NIGHT case.
             badguyLight.SetActive(false);
        // do theme for theme 1
		themedItems = GameObject.FindGameObjectsWithTag("themed");	
		foreach ( GameObject go in themedItems )
		{
					go.SendMessage("daytime", SendMessageOptions.DontRequireReceiver);
					// In this case the light refresh sits inside the loop, so it runs once per
					// themed object and not at all if none are found.
					GameObject.FindGameObjectWithTag ("lightController").GetComponent ("lightController").SendMessage("gameLight");
		}
        break;
         
          case themesEnum.NIGHT:
          
			 items_day.SetActive(false);
			items_night.SetActive(true);
            items_Candy.SetActive(false);
			items_Dungeon.SetActive(false);
              badguyLight.SetActive(true);
        // do theme for theme 2
		themedItems = GameObject.FindGameObjectsWithTag("themed");
		foreach ( GameObject go in themedItems )
			go.SendMessage("night", SendMessageOptions.DontRequireReceiver);
	
			// Here the refresh runs once after the loop, whether or not any themed objects exist.
			GameObject.FindGameObjectWithTag ("lightController").GetComponent ("lightController").SendMessage("gameLight");
        break;
        
       
       case themesEnum.THEME_3:
         
			 items_day.SetActive(false);
			items_night.SetActive(false);
            items_Candy.SetActive(true);
			items_Dungeon.SetActive(false);
              badguyLight.SetActive(false);
		        themedItems = GameObject.FindGameObjectsWithTag("themed");
		foreach ( GameObject go in themedItems )
			go.SendMessage("candy", SendMessageOptions.DontRequireReceiver);
	
			GameObject.FindGameObjectWithTag ("lightController").GetComponent ("lightController").SendMessage("gameLight");
        break;
        
       
         case themesEnum.THEME_4:
         
			 items_day.SetActive(false);
			items_night.SetActive(false);
            items_Candy.SetActive(false);
			items_Dungeon.SetActive(true);
              badguyLight.SetActive(false);
		        themedItems = GameObject.FindGameObjectsWithTag("themed");
		foreach ( GameObject go in themedItems )
			go.SendMessage("dungeon", SendMessageOptions.DontRequireReceiver);
	
			GameObject.FindGameObjectWithTag ("lightController").GetComponent ("lightController").SendMessage("gameLight");
        break;
        
        
       


            // TOTAL_THEMES or any other value leaves every item group and light as it was.
            default:
        break;
        }
		
		
		
		
	}

	

	
}
