/*
 * Hides the retry button once, at start; the exit button stays as set.
 */
using UnityEngine;
using UnityEngine.UI;


public class PauseController : MonoBehaviour {

	public Button ExitButton;
	public Button RetryButton;


	void Start () {

		RetryButton.gameObject.SetActive (false);
	
	}
	
	void Update () {
	
	}
}
