using UnityEngine;

/// <summary>
/// This moves the main canvas's buttons down out of play with their "moveDown" iTween events.
/// </summary>
public class MoveButtonsController : MonoBehaviour {

	public GameObject[] Buttons;

	public void AnimateButtonsDown() {
		foreach (GameObject button in Buttons) {
			iTweenEvent.GetEvent(button, "moveDown").Play();
		}
	}
}
