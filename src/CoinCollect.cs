/*
 * When a Player-tagged collider enters this coin's trigger, asks it to score a coin, spawns the
 * collect effect at the coin and removes the coin.
 */
using UnityEngine;

public class CoinCollect : MonoBehaviour {

	public GameObject collectPart;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter (Collider other) {
		
		if (other.gameObject.CompareTag ("Player"))
		{
			other.gameObject.SendMessage("scoreCoin", SendMessageOptions.DontRequireReceiver);
			Instantiate(collectPart, transform.position, transform.rotation);
			Destroy(gameObject);
		}
	}
}
