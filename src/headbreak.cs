/*
 * Trigger hitbox whose behaviour depends on its flags. A head hitbox sends headBreak to objects
 * tagged breakBlock and stops the target's jump. A foot hitbox sends snowball with damage to
 * objects tagged baddie and makes the target jump. The wall branches do nothing.
 */
using UnityEngine;

[System.Serializable]
public class headbreak : MonoBehaviour {
	public int damage = 2;
	public bool head;
	public bool foot;
	public bool wall;
	public GameObject target;
	public coptor controlScript;
	
	public virtual void OnTriggerEnter (Collider other) {
		if(other.gameObject.CompareTag("breakBlock")) {
			if(head) {
				other.gameObject.SendMessage ("headBreak", SendMessageOptions.DontRequireReceiver);
				target.GetComponent<PlatformController>().stopJump();
			}
		}
		if(other.gameObject.CompareTag("baddie")) {
			if(foot) {
				other.gameObject.SendMessage ("snowball", damage, SendMessageOptions.DontRequireReceiver);
				target.GetComponent<PlatformController>().makeJump();
			}
		}
		if(other.gameObject.CompareTag("wall")) {
			if(wall) {
			}
		}
	}
	
	public virtual void OnTriggerExit (Collider other) {
		if(other.gameObject.CompareTag("wall")) {
			if(wall) {
			}
		}
	}
}
