using UnityEngine;


/// <summary>
/// When a Player-tagged collider enters, calls loadFlagStuff on the Loader if flagStyle is set,
/// otherwise loadStuff, then looks up themeControl.
/// </summary>
public class loaderTrigger : MonoBehaviour {
	public Loader loadScript;
	public bool flagStyle;
	public GameObject themeObject;

	void Start () {
	
	}
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.CompareTag("Player")){
			if(!flagStyle)loadScript.loadStuff();
			if(flagStyle)loadScript.loadFlagStuff();
			themeObject = GameObject.Find("themeControl");
		}
	}
}
