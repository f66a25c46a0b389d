/*
 * When an object tagged sword enters this crate's trigger, the object named dude gets a scorePoint
 * message, a poof effect spawns at the crate, and the crate is destroyed.
 */
using UnityEngine;

public class crateBreak : MonoBehaviour {
	public GameObject player;
	public GameObject poof;
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	 void OnTriggerEnter (Collider other) {
		
		
		if (other.gameObject.CompareTag("sword"))
		{
			player = GameObject.Find ("dude");
			player.SendMessage("scorePoint", SendMessageOptions.DontRequireReceiver);
			
			
		Instantiate(poof, transform.position, transform.rotation);
			
			
			Destroy (this.gameObject);
		}
		 
		
	}
}
