using UnityEngine;

/// <summary>
/// Activates the baddie hierarchy while a Player-tagged collider is inside this trigger and
/// deactivates it on exit. With destOnExit, the trigger is destroyed on entry, so no exit event
/// turns the baddie off.
/// </summary>
public class activateBaddie : MonoBehaviour {
	
	public GameObject baddie;
	public bool canDeact;
	public bool cannon;
	public bool destOnExit;
	
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.CompareTag("Player")){
		
			baddie.SetActiveRecursively(true);
			
			if(destOnExit)
			Destroy(gameObject);
		
		}
		}
	void OnTriggerExit(Collider other) {
		if (other.gameObject.CompareTag("Player"))
		{
		baddie.SetActiveRecursively(false);
		}
	}

}
