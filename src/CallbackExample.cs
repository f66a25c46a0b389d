/*
 * Plays this object's audio at a given volume, or tints it yellow.
 */
using UnityEngine;

public class CallbackExample : MonoBehaviour {

    void PlaySound (string volume) {
		Debug.Log("called back");
        // Non-numeric text makes float.Parse throw, so Play never runs.
        GetComponent<AudioSource>().volume = float.Parse(volume);
        GetComponent<AudioSource>().Play();
    }

    void ChangeToYellow () {
        GetComponent<Renderer>().material.color = Color.yellow;
    }
}
