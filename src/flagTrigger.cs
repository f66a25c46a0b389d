/*
 * When the player enters this trigger, sends a flag message to dude and to lakitu.
 */
using UnityEngine;

public class flagTrigger : MonoBehaviour {


	// Use this for initialization
	
	public GameObject dude;
	
	
	public GameObject lakitu;
	
	void Start () {
		
	dude = GameObject.Find("dude");
	}
	
	 void OnTriggerEnter (Collider other) {
		
		
		if (other.gameObject.CompareTag("Player"))
		{
			// Without DontRequireReceiver, Unity logs an error if the receiving object has no flag
			// method.
			dude.SendMessage("flag");
		lakitu.SendMessage("flag");
			
		}
		 
		
	}
}
