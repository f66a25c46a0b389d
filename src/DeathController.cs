using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This shows the game-over screen and the retry button that PauseController hid at the start.
/// </summary>
public class DeathController : MonoBehaviour {

	public GameObject GameOver;
	public Button RetryButton;

	public void PerformDeathSequence() {
		GameOver.SetActive(true);
		RetryButton.gameObject.SetActive(true);
	}
}
