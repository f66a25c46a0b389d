/*
 * Turret that fires copies of its projectile from its own position. shoot starts a repeating timer
 * that waits shotStart seconds and then fires every shootRate seconds, skipping shots while shot
 * is true. dontShoot cancels that timer, and ShootOnce fires a single shot with its sound.
 */
using UnityEngine;

[System.Serializable]
public class projectileTurret : MonoBehaviour {

	public bool shot;
	public Rigidbody projectile;
	public float shootSpeed = 0.5f;
	public float shootRate = 0.5f;
	public float shotStart = 0.5f;
	public AudioSource bulletSound;
	public GameObject poof;
	public GameObject cannonActive;
	public bool miniBoss;

	public virtual void shoot() {
		// Calling shoot twice starts two timers. CancelInvoke by name stops all of them, so a
		// single dontShoot cancels both.
		InvokeRepeating("shooting", shotStart, shootRate);
	}

	public virtual void shooting() {
		if(!shot) {
			Instantiate(projectile, transform.position, transform.rotation);
		}
	}

	public virtual void dontShoot() {
		CancelInvoke("shooting");
	}
	
	public virtual void ShootOnce () {
		bulletSound.Play();
		Instantiate(projectile, transform.position, transform.rotation);
	}
}
