using UnityEngine;

public class CameraTargetAttributes : MonoBehaviour
{
	// This script defines per GameObject parameters of the player when
	// it is used as target.
	
	// Height of the camera target
	public float heightOffset = 0.0f;
	
	// Distance multiplier
	public float distanceModifier = 1.0f;
	
	// Movement acceleration factor
	public float velocityLookAhead = 0.15f;
	/// <summary>
	/// Caps the look-ahead offset on each axis, 3 units on x and y by default.
	/// </summary>
	public Vector2 maxLookAhead=new Vector2(3,3);
}
