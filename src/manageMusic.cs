/*
 * Plays and stops the AudioSource on this object. playDelayed, when started as a coroutine, begins
 * playback after three seconds.
 */
using UnityEngine;
using System.Collections;

public class manageMusic : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}
	public void playMusic()
	{
		gameObject.GetComponent<AudioSource>().Play();
		
	}
	public IEnumerator playDelayed()
	{
		yield return new WaitForSeconds (3);
		// If the object has no AudioSource, GetComponent returns null and Play throws.
		gameObject.GetComponent<AudioSource>().Play();
	}
	public void stopMusic()
	{
		gameObject.GetComponent<AudioSource>().Stop();
		
	}
}
