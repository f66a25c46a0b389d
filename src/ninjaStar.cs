/*
 * Projectile that destroys itself 0.3 seconds after entering any trigger. Because OnTriggerEnter
 * returns IEnumerator, Unity runs it as a coroutine.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ninjaStar : MonoBehaviour {

	public int damage = 1;
	public GameObject particlePoof;
	private Transform thisTransform;
	
	// Use this for initialization
	public virtual void Start () {
		thisTransform = GetComponent<Transform>();
	}

	public virtual IEnumerator OnTriggerEnter (Collider other) {
		yield return new WaitForSeconds(0.3f);
		Destroy(gameObject);
	}
}
