using UnityEngine;

/// <summary>
/// Draws an editor icon marking this spawn position in the scene view.
/// </summary>
public class SpawnPoint : MonoBehaviour {
	
	
	void OnDrawGizmos () {
		Gizmos.DrawIcon (transform.position, "Player Icon.tif");
	}
}
