/*
 * Drives the in-game pause menu. Escape toggles between pauseGame and resume, and losing
 * application focus pauses the game unless the game-over object is active. Pausing does nothing
 * until beginGame sets canPause. Pausing freezes time with timeScale 0, and resume, retry and
 * loadMenu set it back to 1.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ezButtonsInGame : MonoBehaviour {

	public string level;
	public GameObject fader;
	public GameObject restartCPText;
	public GameObject restartBegText;
	public GameObject exitText;
	public GameObject resumeText;
	public GameObject pauseMenu;
	public GameObject gameOver;
	public bool paused = false;
	public GameObject resumeButton;
	public bool canPause = false;

	public virtual void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			if(!paused)
				pauseGame();
			else if(paused) 
				resume();
		}
	}

	public virtual void OnApplicationPause(bool Pause) {
		if(!gameOver.gameObject.active) {
			if(Pause) {
				pauseGame();
			}
		}
	}

	public virtual void beginGame() {
		canPause = true;
	}

	public virtual void pauseGame() {
		if(canPause) {
			pauseMenu.gameObject.SetActive(true);
			resumeButton.gameObject.SetActive(true);
			paused = true;
			Time.timeScale = 0;
		}
	}
	
	public virtual void resume() {
		Time.timeScale = 1;
		pauseMenu.gameObject.SetActive(false);
		resumeButton.gameObject.SetActive(false);
		paused = false;
	}
	
	public virtual void retry() {
		// Time has to run again before loadRetry because WaitForSeconds uses scaled time and would
		// never finish at timeScale 0. Gravity is reset to -20 on y before the scene reloads.
		Time.timeScale = 1;
		Physics.gravity = new Vector3(0, -20, 0);
		StartCoroutine(loadRetry());
	}
	
	public virtual IEnumerator loadRetry() {

		yield return new WaitForSeconds(0.8f);
		Application.LoadLevel(Application.loadedLevel);
	}

	public virtual void showScores() {

	}
	
	public virtual void exitWorld() {
		Application.Quit();
	}
	
	public virtual IEnumerator loadMenu() {

		// Set back to 1 before the wait, for the same reason as in retry.
		Time.timeScale = 1;
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("titleMenu");
	}
}
