using UnityEngine;

/// <summary>
/// Rolls 1 to 5 on wake; a roll of 2 currently triggers nothing.
/// </summary>
public class colorTrigger : MonoBehaviour {


 public int ShowAdChance = 1;   

// Use this for initialization

void Awake () 
		{		  
		
		ShowAdChance = Random.Range(1,6);

		if (ShowAdChance == 2)
		{
			
			
			
		}
	}
}
