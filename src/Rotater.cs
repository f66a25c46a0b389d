using UnityEngine;

/// <summary>
/// Spins this object about its local z axis at rotateSpeed degrees per second.
/// </summary>
public class Rotater : MonoBehaviour {
	
	public int rotateSpeed = 1;
	
	public bool shot;
	
	 void Update () {
		transform.Rotate(0, 0, rotateSpeed * Time.deltaTime);
	}
}
