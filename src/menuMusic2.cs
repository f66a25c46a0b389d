/*
 * When this object wakes, it destroys any object named gameMusic and keeps itself alive across
 * level loads.
 */
using UnityEngine;

[System.Serializable]
public class menuMusic2 : MonoBehaviour {

	public AudioSource music;

	public virtual void Awake () {
		
		var backgroundMusic = GameObject.Find("gameMusic"); 

		if (backgroundMusic != null)
			Destroy(backgroundMusic);

		DontDestroyOnLoad(gameObject);
	}
}
