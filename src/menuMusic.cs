/*
 * When this object wakes, it destroys any gameMusic object and marks itself to survive level
 * loads. If a menuMusic2 object already exists, it destroys itself instead, and that destruction
 * still takes effect at the end of the frame.
 */
using UnityEngine;

[System.Serializable]
public class menuMusic : MonoBehaviour {

	public AudioSource music;
	
	public virtual void Awake () {
		
		var otherMenuMusic = GameObject.Find("menuMusic2"); 
		var backgroundMusic = GameObject.Find("gameMusic"); 

		if (backgroundMusic != null)
			Destroy(backgroundMusic);
		if (otherMenuMusic)
			Destroy(gameObject);
		
		DontDestroyOnLoad(gameObject);
	}
}
