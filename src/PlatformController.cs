/*
 * Side-scrolling player movement built on a CharacterController. Movement stays off until
 * beginGame, which enables it and forwards beginGame to the camera. Each frame, input only ever
 * pushes the player right at howFast or jumps: the left half of the touch screen runs, the right
 * half jumps. Vertical motion builds up in the private velocity field, which gravity drains each
 * frame and the jump methods set directly; landing zeroes it. flag gives a spin and oversized
 * jump, halting forward speed for one second.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof (CharacterController))]

public class PlatformController :  MonoBehaviour {
	
	public bool doubleJump;
	public float jumpSpeed = 35;
	public int setSpeed = 10;
	public bool keyboardEnabled;
	public bool coptor;
	public int fallspeed = 1;
	public int facing = 1;
	public float howFast;
	
	public Vector3 movement;
	
	public AudioSource jumpSound;
	
	public int moveH;
	
	public bool isJumping;
	
	public GameObject cameraMain;
	public GameObject monster;
	public GameObject turtleHolder;
	public bool canMove=true;
	
	
	private Transform thisTransform;
	private CharacterController character;
	
	private Vector3 velocity;
	public ParticleSystem spinParts;
	
	public GameObject CharacterMenu;
	// Use this to initilize variables.
	void Start ()
	{
		canMove=false;
		thisTransform = transform;
		character = GetComponent<CharacterController>();
		
		this.coptor = false;
	
		// Global gravity change affects every rigidbody in the scene, not only this player.
		Physics.gravity= new Vector3(0, -25, 0);
		
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		keyboardEnabled=false;
	}
	
	public void beginGame(){
		
		canMove = true;
		
		cameraMain.SendMessage("beginGame");
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(canMove){
		if (Input.GetKeyDown (KeyCode.Space) && keyboardEnabled)
		jump();
		
		if (Input.GetKey(KeyCode.RightArrow) && keyboardEnabled)
		movement = Vector3.right * howFast;
		
		
		
		
		foreach (Touch touch in Input.touches){
			if (touch.position.x < Screen.width/2)
			movement = Vector3.right*howFast;
			else if ((touch.position.x > Screen.width/2)&& touch.phase == TouchPhase.Began)
			jump();
		}
		
		
		
		
		
		//move and affect with gravity
		
		
		
		
		
		bool flying = false;
 
		if(character.isGrounded == true)
		{
			flying = false;
		}
		 
		
		
		if(flying == false)
		{
		// Flying is never set true here, so gravity is always added; with gravity -25 and a 0.02
		// second frame, velocity.y drops by 25 * 0.02 * 3.5 = 1.75 each frame.
		velocity.y += Physics.gravity.y * Time.deltaTime * 3.5f;
		}
		
			
		// Gravity is added again directly on top of the accumulated velocity before scaling by
		// frame time.
		movement += velocity;
		movement += Physics.gravity;
		movement *= Time.deltaTime;
		character.Move (movement);
				
			// Zeroing on ground contact stops the fall speed from growing while standing.
			if (character.isGrounded)
		velocity = Vector3.zero;
		}
	
	}
	
	IEnumerator flag()
	{
		Debug.Log("flag reached");
		howFast=0;
		spinParts.Play();
		iTweenEvent . GetEvent ( turtleHolder , "spin" ). Play ();
		
		// With the default jumpSpeed 35 this sets velocity.y to 94.5.
		makeJumpBig();
		yield return new WaitForSeconds(1);
		howFast=setSpeed;
		yield return new WaitForSeconds(0.6f);
		spinParts.Stop();
		
		
	}
	
	void jump () {
		
		
		// A ground jump arms isJumping; the air branch clears it, so doubleJump gives at most one
		// extra jump before landing.
		if(character.isGrounded){
		velocity.y = jumpSpeed;			
		isJumping = true;
		jumpSound.Play();
		}
		
		else if(isJumping && doubleJump){
		velocity.y = jumpSpeed;
		isJumping = false;
		jumpSound.Play();
		}
		
	}
	void makeJumpBig () {
			velocity.y = jumpSpeed*2.7f;
	}
	void run(){
		movement=Vector3.right*howFast;
	}
	
	public void makeJump(){
		velocity.y = jumpSpeed;			
	}
	
	public void stopJump (){
		// Halves upward speed, 17.5 with the default jumpSpeed.
		velocity.y = jumpSpeed*0.5f;
	}
	void removeSpeed(){
		howFast=0;
	}
	void speed1 () {
		howFast = 8;
	}
	void speed2 () {
		howFast = 12;
	}
	
}
