using UnityEngine;



/// <summary>
/// Plays the iTween event named "in" each time this object is enabled.
/// </summary>
public class itweenCall : MonoBehaviour {

	// Use this for initialization
	
	public void OnEnable(){
		iTweenEvent.GetEvent (gameObject, "in").Play();
		
	}
	
	public void Main (){
	
	}

}
