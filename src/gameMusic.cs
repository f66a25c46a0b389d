/*
 * When this object wakes, it destroys any scene objects named menuMusic or menuMusic2 that it
 * finds.
 */
using UnityEngine;

[System.Serializable]
public class gameMusic : MonoBehaviour {

	public AudioSource music;

	public virtual void Awake () {
		var backgroundMusic = GameObject.Find("menuMusic"); 
		var backgroundMusic2 = GameObject.Find("menuMusic2"); 

		if (backgroundMusic)
			Destroy(backgroundMusic);
		if (backgroundMusic2)
			Destroy(backgroundMusic2);
	}
}
