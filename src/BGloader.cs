/*
 * Reads the saved background choice and activates the matching background object, where stored
 * values 1 to 5 map to bg1 to bg5.
 */
using UnityEngine;

public class BGloader : MonoBehaviour {

	public GameObject bg1;
	public GameObject bg2;
	public GameObject bg3;
	public GameObject bg4;
	public GameObject bg5;
	public int bg = 1;
	
	

	// Use this for initialization
	void Start () {
		// PlayerPrefs.GetInt returns 0 for a missing key, and 0 matches no branch, so no
		// background is activated.
		bg = PlayerPrefs.GetInt("background");
		if (bg == 1)bg1.gameObject.active = true;
if (bg == 2)bg2.gameObject.active = true;
if (bg == 3)bg3.gameObject.active = true;		
if (bg == 4)bg4.gameObject.active = true;
if (bg == 5)bg5.gameObject.active = true;		
	}
}
