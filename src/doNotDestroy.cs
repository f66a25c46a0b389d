using UnityEngine;

/// <summary>
/// Keeps this object when a new scene loads.
/// </summary>
public class doNotDestroy : MonoBehaviour {
 
 // here is the do not destroy object
 
  void Awake()
    {

		
			DontDestroyOnLoad (transform.gameObject);
		
		
	}


}
