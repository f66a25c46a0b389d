/*
 * Pause menu. pauseGame shows the resume, restart and exit buttons, hides the joystick, and
 * freezes time. resume reverses all of this. restart and exit set timeScale back to 1 before
 * loading a scene, since timeScale carries over and the next scene would otherwise start frozen.
 * Losing application focus pauses the game unless the game-over object is active.
 */
using UnityEngine;

[System.Serializable]
public class pauseMenu : MonoBehaviour {

	public GameObject pauseMenuHud;
	public GameObject pauseResume;
	public GameObject pauseRestart;
	public GameObject pauseExitMain;
	public GameObject pauseExitWorld;
	public GameObject gameOver;
	public GameObject retryCheckPointGUI;

	public GameObject removeJoystick;

	public GameObject resumeText;

	public virtual void OnApplicationPause(bool Pause) {
		if(!gameOver.gameObject.active) {
			if(Pause) {
				pauseGame();
			}
		}
	}

	public virtual void pauseGame() {

		pauseMenuHud.gameObject.SetActiveRecursively(true);
		pauseResume.gameObject.SetActiveRecursively(true);
		pauseRestart.gameObject.SetActiveRecursively(true);
		pauseExitMain.gameObject.SetActiveRecursively(true);
		pauseExitWorld.gameObject.SetActiveRecursively(true);
		
		removeJoystick.gameObject.SetActiveRecursively(false);

		// A missing key reads as 0, so the checkpoint retry button stays hidden until something
		// saves checkPointSave as 1.
		var checkPointSave = PlayerPrefs.GetInt("checkPointSave");
		if(checkPointSave == 1) {
			retryCheckPointGUI.SetActiveRecursively(true);
		}
		
		Time.timeScale = 0;
	}

	public virtual void resume() {
		
		pauseMenuHud.gameObject.SetActiveRecursively(false);
		pauseResume.gameObject.SetActiveRecursively(false);
		pauseRestart.gameObject.SetActiveRecursively(false);
		pauseExitMain.gameObject.SetActiveRecursively(false);
		pauseExitWorld.gameObject.SetActiveRecursively(false);
		
		removeJoystick.gameObject.SetActiveRecursively(true);
		// Hidden regardless of the preference, which covers both outcomes of the check in
		// pauseGame.
		retryCheckPointGUI.gameObject.SetActiveRecursively(false);
		
		Time.timeScale = 1;
	}
	
	public virtual void restart() {
		
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public virtual void exit() {
		
		Time.timeScale = 1;
		Application.LoadLevel("titleMenu");
	}
}
