using UnityEngine;
using System.Collections;

/// <summary>
/// On any trigger contact, broadcasts ApplyDamage with damage to a Player-tagged object and its
/// children, then destroys itself three seconds later.
/// </summary>
public class bulletBaddie : MonoBehaviour {
	
	public int damage = 1;
	
	 IEnumerator OnTriggerEnter (Collider other) {
		if (other.gameObject.CompareTag("Player"))
		other.gameObject.BroadcastMessage("ApplyDamage", damage);
		
		yield return new WaitForSeconds (3);
		
		Destroy(gameObject);
		}
		
		
		
		
	}
