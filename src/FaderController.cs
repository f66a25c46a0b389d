using UnityEngine;

/// <summary>
/// This sits on the full-screen fader and plays the game-over fade before the round reloads.
/// </summary>
public class FaderController : MonoBehaviour {

	public void PlayGameOver() {
		iTweenEvent.GetEvent(gameObject, "fadeOut").Play();
	}
}
