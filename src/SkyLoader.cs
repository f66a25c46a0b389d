/*
 * Picks a random sky texture for this renderer from the set that belongs to the saved theme.
 * ThemeControl sends daytime, night, candy and dungeon by name to objects tagged themed. OnEnable
 * makes the same choice itself, but only when isGround is false. Theme numbers 0 to 3 select
 * skies, skies2, skies3 and skies4.
 */
using UnityEngine;

public class SkyLoader : MonoBehaviour {

	public Texture[] skies;
	public Texture[] skies2;
	public Texture[] skies3;
	public Texture[] skies4;
	public int day = 1;
	public int currentTheme = 1;
	public bool isGround = true;
	// Use this for initialization


	

void OnEnable()
{

	if (isGround == false){

		// Any saved value outside 0 to 3 leaves the current texture unchanged.
		currentTheme = PlayerPrefs.GetInt("theme");

			
		
		if (currentTheme == 0)daytime();	

		if (currentTheme == 1)night();	

		if (currentTheme == 2)candy();	

		if (currentTheme == 3)dungeon();	
		}
}

 public void daytime()
	{
		currentTheme = PlayerPrefs.GetInt("theme");
		GetComponent<Renderer>().material.mainTexture = skies[Random.Range(0, skies.Length)];
		
		}

	


public void night()
{
	
	currentTheme = PlayerPrefs.GetInt("theme");
GetComponent<Renderer>().material.mainTexture = skies2[Random.Range(0, skies2.Length)];


}

public void candy()
{GetComponent<Renderer>().material.mainTexture = skies3[Random.Range(0, skies3.Length)];
}

public void dungeon()
{
		GetComponent<Renderer>().material.mainTexture = skies4[Random.Range(0, skies4.Length)];

		// The dungeon sky also destroys every object tagged strings that exists when it runs.
		var strings = GameObject.FindGameObjectsWithTag("strings");
		foreach (GameObject stringObject in strings)
        Destroy(stringObject);
}

}
