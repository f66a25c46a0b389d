/*
 * Moves the camera smoothly toward a target transform plus offsets, and eases its field of view
 * toward zoom, every frame. The other methods only change the target, offsets or zoom: beginGame
 * applies the game settings, death switches to target2 after a delay, and the follow methods look
 * up scene objects by name. Update reads target every frame, so it must always be set.
 */
using UnityEngine;
using System.Collections;


public class cameraWithYoffset : MonoBehaviour 
{
	public Transform target;
	public Transform target2;

	public float followX = 0.3f;
	private Vector2 velocity;
	
	public GameObject followWhat;
	public CharacterController character;
	
	public int zoom = 20;
	public int startZoom = 5;
	public int gameZoom = 35;
	public int normal = 60;
	public float smooth = 5;
	public float smoothZoom = 0.5f;
	private bool isZoomed;
	

	public float followY = 0.1f;

	
	public int heightOffset = 1;
	public int horOffset = 1;
	public int setheightOffset = 1;
	public int sethorOffset = 1;


	
	private	Transform thisTransform;

	void Start () {
	thisTransform = transform;
	// The camera starts at startZoom and eases toward gameZoom only after beginGame is called.
	zoom = startZoom;
		
	}
	
	public void beginGame()
	{
		zoom = gameZoom;
		horOffset = sethorOffset;
		heightOffset = setheightOffset;
		
	}

	/// <summary>
	/// Because this is an IEnumerator, it does nothing unless run with StartCoroutine. Once
	/// started, it waits 2 seconds before switching target.
	/// </summary>
	public IEnumerator death()
	{
		yield return new WaitForSeconds (2);
		target = target2;
		horOffset = 0;
		heightOffset = -3;
	}
	
	public void followPlatform1()
	{
		followWhat = GameObject.Find("followWhat1");
		// GameObject.Find returns null when no active object has that name, and reading transform
		// from null then throws.
		target = followWhat.transform;
	}
	public void followPlatform2()
	{
		followWhat = GameObject.Find("followWhat2");
		target = followWhat.transform;
	}
	public void followPlatform3()
	{
		followWhat = GameObject.Find("followWhat3");
		target = followWhat.transform;
	}
	public void followPlayer()
	{
		followWhat = GameObject.Find("dude");
		target = followWhat.transform;
	}
	
	void Update () {




		
		
		// X and Y are damped separately, each with its own smoothing time. The velocity field
		// carries each axis's speed from frame to frame for SmoothDamp.
		float newX = Mathf.SmoothDamp (thisTransform.position.x, target.position.x + horOffset, ref velocity.x,followX);
		thisTransform.position = new Vector3(newX, thisTransform.position.y,thisTransform.position.z);
		
		float newY = Mathf.SmoothDamp (thisTransform.position.y, target.position.y + heightOffset, ref velocity.y,followY);
		thisTransform.position = new Vector3( thisTransform.position.x, newY, thisTransform.position.z);
		
		// Lerp closes a fraction of the remaining gap each frame. With smoothZoom 0.5 at 60 frames
		// per second that is about 0.8 percent, so the view approaches zoom gradually.
		GetComponent<Camera>().fieldOfView = Mathf.Lerp(GetComponent<Camera>().fieldOfView, zoom, Time.deltaTime *smoothZoom);
			
		
		
	}// end of update
	
	
	
	public void key()
	{
		followWhat = GameObject.Find("key-1");
		target = followWhat.transform;
		
	}
	
	public void boss()
	{
		followWhat = GameObject.Find("Boss");
		target = followWhat.transform;
		
	}

}
