/*
 * Drives a character's facing and animation from its CharacterController velocity each frame.
 * Update turns the model to 90 or 270 degrees by horizontal direction, tilts it while airborne in
 * water, and picks jump, land, run or idle clips. The attack coroutine raises attackanim briefly
 * so Update plays the attack clip on top. ApplyDamage fades the mesh to translucent for one
 * second, using takeDamage as both the enable switch and the cooldown.
 */
using UnityEngine;
using System.Collections;

public class MonsterFace : MonoBehaviour {

	public bool takeDamage;
	public int hor;
	public GameObject charMesh;
	public bool inwater;
	
	public Animation animationTarget;
	
	public float maxForwardSpeed = 6;
	public float maxBackwardSpeed = 3;
	public float maxSidestepSpeed = 4;
	public int facing;
	public CharacterController character;
	
	private int minUpwardSpeed = 2;
	
	private Transform thisTransform;
	private bool jumping;
	
	void Start () {
		
		
		thisTransform = transform;
		animationTarget.wrapMode = WrapMode.Loop;
		animationTarget["land"].wrapMode = WrapMode.Once;
		// Layer 2 lets the one-shot land clip play over the looping base clips rather than being
		// cut off by them.
		animationTarget["land"].layer = 2;
		animationTarget["land"].speed = 2;
		animationTarget["jump"].speed = 1;
		animationTarget["jump"].wrapMode = WrapMode.Once;
	}
		public bool attackanim;
		
	IEnumerator attack()
	{
		attackanim = true;
		yield return new WaitForSeconds(0.1f);
		attackanim = false;
		
	}
	void waterSpeed (int waterSpeed){
		inwater = true;
	}
	void fallSpeed (){
		inwater = false;
	}
	
	void Update () {
		
		
		 
		
		if(inwater==true)
		{
			
			// The 35 degree tilt goes into the x Euler angle below, so it only shows on frames
			// where horizontal speed passes the turn threshold.
			if (character.isGrounded==false)
		hor=35;
		
			else if (character.isGrounded==true)
		hor=0;
		}
		
		else
		hor=0;
		
		// The 0.2 dead zone keeps the last facing when nearly still; facing 0 means right (90
		// degrees) and 1 means left (270), which later picks idle or idleleft.
		if(character.velocity.x > 0.2f)
		{
			transform.eulerAngles = new Vector3 (hor, 90, 0);
			facing = 0;
		}
		
		if(character.velocity.x < -0.2f)
		{
			transform.eulerAngles = new Vector3 (hor, 270, 0);
			facing = 1;
		}
				
		
		Vector3 velocity = character.velocity;
		Vector3 horizontalVelocity = velocity;
		horizontalVelocity.y = 0;
		
		
		float speed = horizontalVelocity.magnitude;
		
		
		
		// Any nonzero vertical velocity while not grounded starts the jump clip, so walking off a
		// ledge also counts as a jump.
		float upAmount = Vector3.Dot(thisTransform.up, velocity);
		
		if (!character.isGrounded && upAmount != 0 && !jumping) {
			
			
			jumping = true;
			animationTarget.CrossFade("jump");
			
		} else if (jumping) {
			
			
			// While jumping, run and idle are skipped until landing, so the jump clip is not
			// replaced mid-air.
			if (character.isGrounded) {
				
				
				animationTarget.CrossFade("land");
						jumping = false;
			}
			
		}
		
		
		
			
		else if(speed>0)
		animationTarget.CrossFade("run");
		else if (facing == 0)
		animationTarget.CrossFade("idle");
		else if (facing == 1)
		animationTarget.CrossFade("idleleft");
		
		
		
		// Checked last so the attack crossfade overrides whichever clip was chosen above during
		// its 0.1 second window.
		if(attackanim==true)
		animationTarget.CrossFade("attack");

		
		
		
		
		
	}
	 
	IEnumerator ApplyDamage () 
		{
		if (takeDamage){
			float alpha=0.3f;
			Color enemyColor=charMesh.transform.GetComponent<Renderer>().material.color;
			enemyColor.a=alpha;
			charMesh.transform.GetComponent<Renderer>().material.color=enemyColor;
			// Clearing takeDamage before the wait makes repeat calls within that second do
			// nothing.
			takeDamage = false;
			
			yield return new WaitForSeconds(1);
			takeDamage = true;
			
			alpha=1;
			enemyColor=charMesh.transform.GetComponent<Renderer>().material.color;
			enemyColor.a=alpha;
			charMesh.transform.GetComponent<Renderer>().material.color=enemyColor;
		
			}
		}
	
	 

}
