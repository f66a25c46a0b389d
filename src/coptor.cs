/*
 * Drives the player's sprite animation from the CharacterController's velocity and handles two
 * attacks: a slash that launches one projectile and a throw that spawns another. Each attack runs
 * as a coroutine that holds a flag for a short window. The slice animation is requested while
 * slicing is true.
 */
using UnityEngine;
using System.Collections;

public class coptor : MonoBehaviour  {
	
	public GameObject br;
	public CharacterController character;
	
	public PackedSprite sprite1;
	
	
	public Rigidbody projectile;
	public Rigidbody projectile2;
	public GameObject attackPoof;
	
	public int blastSpeed = 5;
	
	public bool keyboardEnabled;
	public bool shocked;
	public bool slicing;
	public bool throwing = true;
	
	

	private	Transform thisTransform;
	
	public int attack = 1;
	
	
	public AudioSource woosh;
	
	
	public ParticleSystem swooosher;
	// Use this for initialization
	
	
	public void Start () {
		
		// keyboardEnabled is cleared only on iPhone, and on other platforms it keeps its inspector
		// value.
		if (Application.platform == RuntimePlatform.IPhonePlayer) keyboardEnabled = false;
		//move to default position
	    transform.eulerAngles = new Vector3(0, 0, 0);
	slicing = false;
	}
	
	
	public void ApplyDamage()
	{
		
	}


	public void atkSword()
	{	
		slicing = true;
		StartCoroutine(slash());	
	}
	
	public void atkThrow()
	{
		StartCoroutine(ninStar());
	}
	// Update is called once per frame
	void Update () {
		
		if (character.isGrounded)
		{
			// The running animation needs ground contact, a rightward speed above 0.2 and no slice
			// in progress.
			if (character.velocity.x > 0.2f && slicing == false)sprite1.DoAnim("right");
		
		
		}
			// An upward speed of 4 or more shows the jump pose. Otherwise, idle needs both speeds
			// to be exactly 0, and fall needs a downward speed of at least 6.
			if (character.velocity.y >= 4 )
			{
				//jumping up
				
				sprite1.DoAnim("up");
			}
			else
			{
				
				if (character.velocity.x == 0 && character.velocity.y == 0)sprite1.DoAnim("idle");;	
				if (character.velocity.y <= -6)sprite1.DoAnim ("fall");

				
			}
			
			
			// The slice request comes after the movement animations in every frame where the flag
			// is set.
			if (slicing) sprite1.DoAnim("slice");
			

		} // end of the update
	


	
	
	
	
	
	public IEnumerator slash() {
		
		
		swooosher.Play();
		slicing = true;
		
		
		Rigidbody clone = Instantiate(projectile, transform.position, transform.rotation);
		// TransformDirection turns the local right axis into world space, so the projectile flies
		// the way the player faces at blastSpeed, 5 by default.
		clone.velocity = transform.TransformDirection(Vector3.right * blastSpeed);
		woosh.Play();
		// The slice window lasts 0.3 seconds, and slicing is already true from the atkSword call
		// on.
		yield return new WaitForSeconds (.3f);
		slicing = false;
		swooosher.Stop();
	}

	
public IEnumerator ninStar() {
		
		// Throws are skipped while the flag is true. The flag starts true, so a throw happens only
		// after something clears it, and each throw then blocks the next for 0.4 seconds.
		if (throwing == false){
		
		throwing = true;
		
		Instantiate(projectile2, transform.position, transform.rotation);
		yield return new WaitForSeconds (.4f);
		throwing = false;
		}
	}

	public void atk1()
	{
		attack = 1;
	}
	    
	    
	    
	    public void atk2()
	{
		attack = 2;
	}

}
