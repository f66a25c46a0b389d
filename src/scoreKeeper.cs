/*
 * Tracks the player's health, run score, high score and coin total, and starts and ends a run by
 * messaging other objects. Start loads coins and the high score from PlayerPrefs and resets the
 * displays. beginGame starts the enemy, music, platform controller and pause script. During play
 * scorePoint, flag and scoreCoin update the counts, and ApplyDamage calls death once health
 * reaches zero, which saves the high score, spawns effects and deactivates this object.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class scoreKeeper : MonoBehaviour
{
	public int health = 100;
	/// <summary>
	/// ApplyDamage ignores hits while this is false; it is also cleared for 0.1 seconds after each
	/// hit to give a short invulnerable window.
	/// </summary>
	public bool takeDamage;
	public GameObject[] gameOverGUI;
	public GameObject explosion;
	public GameObject deathParticle;
	public GameObject controls;
	public AudioSource collectSound;
	public AudioSource diedSound;
	public AudioSource deathMusic;
	public AudioSource takeDamageSound;
	public AudioSource breakSound;
	public int score;
	public int highScore;
	public Text scoreGUI;
	public Text highScoreGUI;
	public GameObject target;
	private Transform thisTransform;
	public bool canScore;
	public GameObject wtf;
	public GameObject cam;
	public GameObject badguy;
	/// <summary>
	/// Starts at 1 from the constructor, and each flag call adds one; scorePoint adds this many
	/// points per call.
	/// </summary>
	public int multi;
	public Text multiGUI;
	public GameObject multiObject;
	public GameObject multiScoreObject;
	public GameObject highScoreObject;
	public bool scoredNewHigh;
	public GameObject microManageObject;
	public GameObject[] touchStart;
	public GameObject pauseButton;
	public GameObject gameMusic;
	public GameObject lobbyMusic;
	public GameObject freeCoinsUI;
	public Text coinsUiText;
	public int coinScore;
	public GameObject characterMenu;
	public GameObject PauseScript;

	public scoreKeeper() {
		this.canScore = true;
		this.multi = 1;
	}

	public virtual void Awake() {
		this.microManageObject = GameObject.Find("_microManager");
		this.gameMusic = GameObject.Find("music_gamePlay");
		this.lobbyMusic = GameObject.Find("music_lobby");
	}

	public virtual IEnumerator Start() {
		if (this.microManageObject) {
			this.microManageObject.SendMessage("cacheAd", SendMessageOptions.DontRequireReceiver);
		}
		this.multiObject.SetActive(false);
		this.multiScoreObject.SetActive(false);
		this.highScoreObject.SetActive(false);
		this.score = 0;
		// GetInt returns 0 for a missing key, so a fresh install shows zero coins.
		if (PlayerPrefs.GetInt("coins") != null) {
			this.coinScore = PlayerPrefs.GetInt("coins");
		}
		Debug.Log("coin score: " + PlayerPrefs.GetInt("coins"));
		Debug.Log("coin score: " + this.coinScore);
		this.coinsUiText.text = "" + this.coinScore;
		this.scoreGUI.text = "" + this.score;
		this.highScore = PlayerPrefs.GetInt("highScore");
		this.highScoreGUI.text = "" + this.highScore;
		yield return new WaitForSeconds(2.8f);
	}

	public virtual void beginGame() {
		Debug.Log("begin Game Called");
		this.badguy.SendMessage("beginGame");
		if (this.lobbyMusic) {
			this.lobbyMusic.SendMessage("stopMusic");
		}
		if (this.gameMusic) {
			this.gameMusic.SendMessage("playMusic");
		}
		this.gameObject.GetComponent<PlatformController>().beginGame();
		foreach (GameObject button in this.touchStart) {
			iTweenEvent.GetEvent(button, "moveOut").Play();
		}
		// The half-second delay lets each button's moveOut tween play before the button is
		// deactivated.
		StartCoroutine(this.removeButtons());
		this.PauseScript.SendMessage("beginGame");
		this.characterMenu.SetActive(false);
	}

	public virtual IEnumerator removeButtons() {
		yield return new WaitForSeconds(0.5f);
		foreach (GameObject button in this.touchStart) {
			button.SetActive(false);
		}
	}

	/// <summary>
	/// With health 100 and damage 30, health drops to 70 and hits are ignored for 0.1 s. Damage
	/// reaching exactly 0 still waits 0.1 s before death runs, while going below 0 skips the wait
	/// and dies at once.
	/// </summary>
	public virtual IEnumerator ApplyDamage(int damage) {
		if (this.takeDamage) {
			this.health -= damage;
			this.takeDamageSound.Play();
			if (this.health >= 0) {
				this.takeDamage = false;
				yield return new WaitForSeconds(0.1f);
				this.takeDamage = true;
			}
			if (this.health <= 0) {
				this.death();
			}
		}
	}

	public virtual IEnumerator flag() {
		this.multi++;
		this.multiObject.SetActive(true);
		this.multiScoreObject.SetActive(true);
		this.multiGUI.text = "multiplier x " + this.multi;
		yield return new WaitForSeconds(3);
		this.multiObject.SetActive(false);
	}

	public virtual void scoreCoin() {
		// Increments the stored count rather than the field, so coins saved elsewhere are kept: a
		// stored 5 becomes 6, then is saved and shown.
		this.coinScore = PlayerPrefs.GetInt("coins") + 1;
		this.coinsUiText.text = "" + this.coinScore;
		PlayerPrefs.SetInt("coins", this.coinScore);
		this.collectSound.Play();
	}

	public virtual void updateUI() {
		this.coinScore = PlayerPrefs.GetInt("coins");
		this.coinsUiText.text = "" + this.coinScore;
	}

	public virtual void scorePoint() {
		// This only fires when the score is exactly 1 before this call adds, so with multiplier 1
		// it triggers on the second point.
		if (this.score == 1) {
			GameObject.FindGameObjectWithTag("mainCanvas").GetComponent("MoveButtonsController").SendMessage("AnimateButtonsDown");
		}
		if (this.canScore) {
			this.score += 1 * this.multi;
			// Blocks further points until timer re-enables scoring 0.2 s later, so rapid repeated
			// triggers count once.
			this.canScore = false;
			this.scoring();
			StartCoroutine(this.timer());
		}
	}

	public virtual IEnumerator timer() {
		yield return new WaitForSeconds(0.2f);
		this.canScore = true;
	}

	public virtual void scoring() {
		this.scoreGUI.text = "" + this.score;
		if (this.score > this.highScore) {
			this.highScore = this.score;
			this.highScoreGUI.text = "" + this.highScore;
			// death reads this flag to decide whether to show the high-score object.
			this.scoredNewHigh = true;
		}
	}

	public virtual void death() {
		GameObject.FindGameObjectWithTag("AC").GetComponent("AdsController").SendMessage("ShowButtonIfCached");
		this.pauseButton.SetActive(false);
		// The high score is only written to PlayerPrefs here; scoring just updates the field.
		PlayerPrefs.SetInt("highScore", this.highScore);
		this.cam.SendMessage("death");
		this.badguy.SendMessage("death");
		this.diedSound.Play();
		this.deathMusic.Play();
		if (this.lobbyMusic) {
			this.lobbyMusic.SendMessage("playDelayed");
		}
		if (this.gameMusic) {
			this.gameMusic.SendMessage("stopMusic");
		}
		if (this.microManageObject) {
			this.microManageObject.SendMessage("postScore1", SendMessageOptions.DontRequireReceiver);
		}
		Instantiate(this.deathParticle, this.transform.position, Quaternion.identity);
		Instantiate(this.explosion, this.transform.position, Quaternion.identity);
		this.scoring();
		GameObject.FindGameObjectWithTag("mainCanvas").GetComponent("DeathController").SendMessage("PerformDeathSequence");
		this.multiObject.SetActive(false);
		if (this.scoredNewHigh) {
			this.highScoreObject.SetActive(true);
		}
		// Deactivating this object also stops its running coroutines, so any pending timer or
		// damage wait never finishes.
		this.gameObject.SetActive(false);
	}

	public virtual void Main() {
	}
}
