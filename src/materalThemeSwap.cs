/*
 * Retextures this object from the saved theme each time it is enabled, putting that theme's side
 * texture on material slot 0 and top texture on slot 1. Themes 0 to 3 map to the day, night, candy
 * and dungeon texture pairs.
 */
using UnityEngine;

public class materalThemeSwap : MonoBehaviour {

	public Texture top1,side1;
	public Texture top2,side2;
	public Texture top3,side3;
	public Texture top4,side4;
	public int day=1;
	public int currentTheme=1;
	public bool isGround=true;
	public bool debugTheme; 

	void OnEnable () {
		// GetInt gives 0 for an absent key, so with no saved theme the day textures are used;
		// values outside 0 to 3 leave the textures as they are.
		currentTheme = PlayerPrefs.GetInt ("theme");
		if (currentTheme==0)
			daytime();
		if (currentTheme==1)
			night ();
		if (currentTheme==2)
			candy ();
		if (currentTheme==3)
			dungeon ();
	}
	
	void daytime () {
		if (debugTheme)
		{
			Debug.Log("start ground day theme called");
		}
		// Reading materials gives this renderer its own material instances, so other objects
		// sharing the material keep their textures; the renderer needs at least two material
		// slots.
		gameObject.GetComponent<Renderer>().materials[0].mainTexture = side1;
		gameObject.GetComponent<Renderer>().materials[1].mainTexture = top1;
	}
	void night(){
		gameObject.GetComponent<Renderer>().materials[0].mainTexture = side2;
		gameObject.GetComponent<Renderer>().materials[1].mainTexture = top2;
	}
	void candy(){
		if (debugTheme) Debug.Log("start ground candy theme called");
		gameObject.GetComponent<Renderer>().materials[0].mainTexture = side3;
		gameObject.GetComponent<Renderer>().materials[1].mainTexture = top3;
	}
	void dungeon(){
		gameObject.GetComponent<Renderer>().materials[0].mainTexture = side4;
		gameObject.GetComponent<Renderer>().materials[1].mainTexture = top4;
	}
}
