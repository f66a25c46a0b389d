/*
 * Scene-switching handlers, each replacing the current scene by name, except loadGameLevel, which
 * adds "level1" on top of it.
 */
using UnityEngine;
using System.Collections;

public class levelControl : MonoBehaviour {

	public GameObject enterButton;
	public string gotoLevel;

	void Start () {
		if (Application.loadedLevelName == "controls2") {
		}
	}


	void loadGameLevel(){
		Application.LoadLevelAdditive ("level" + 1);
	}

	void endLevel () {
		Application.LoadLevel ("levelSelect");
	}
	void backLevelSelect(){
		Application.LoadLevel ("levelSelectNoMusic");
	}

	void backTitle () {
		Application.LoadLevel ("paperTitle");
	}

	IEnumerator loadHub(){
		// Completion is saved before the three second wait, so it persists even if the scene
		// changes during it.
		PlayerPrefs.SetInt("complete1-0", 1);
		yield return new WaitForSeconds(3);
		Application.LoadLevel ("level100");
	}

	void loadTitle () {
		Application.LoadLevel ("soundTitle");
	}
	void loadTitleNoSound(){
		Application.LoadLevel ("soundlessTitle");
	}
}
