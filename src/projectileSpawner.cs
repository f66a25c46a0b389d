/*
 * Each call to shoot1 spawns a copy of the projectile at this object's position and rotation. On
 * iPhone, keyboardEnabled is turned off at start. blowFlames sets canShoot back to true after 0.5
 * seconds of scaled time.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class projectileSpawner : MonoBehaviour {

	public Rigidbody projectile;
	public bool keyboardEnabled;
	private bool canShoot = true;
	public int blastSpeed = 5;
	public GameObject poof;
	public GameObject flames;
	
	public virtual void Start () {
		if(Application.platform == RuntimePlatform.IPhonePlayer) {
			keyboardEnabled = false;
		}
	}
	
	public virtual void shoot1() {
		Instantiate(projectile, transform.position, transform.rotation);
	}

	public virtual IEnumerator blowFlames() {
		yield return new WaitForSeconds(0.5f);
		canShoot = true;
	}
}
