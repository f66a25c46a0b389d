/*
 * Enemy that follows the object named dude from above, drifting back and forth on x and dropping
 * bombs. beginGame waits 10 seconds and enables following. After 1 more second it starts two
 * repeating timers: Switch every 3 seconds flips the x offset between 12 and -1, and shoot1 every
 * 1.5 seconds spawns a bomb. flag stops the shooting and following and sends boom to objects
 * tagged spikeys. restart resumes following with a randomized shoot loop. Touching the Player
 * moves the enemy to (0, -16, 0) and broadcasts death.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class lakitu : MonoBehaviour {

	public bool testMode;
	public float speed = 0.1f;
	private GameObject target;
	private Transform thisTransform;

	public float ySmooth = 2;
	public float xSmooth = 2;

	private bool canMove;
	public int damage = 3;
	public int xspace = 10;
	public GameObject bombPrefab;
	public GameObject coinPrefab;
	public bool thatBoolean;
	public GameObject[] spikeys;
	public PackedSprite animationTarget;
	public int yoffset = 10;

	public virtual void Start () {
		thisTransform = transform;
		target = GameObject.Find("dude");
	}
	
	/// <summary>
	/// In test mode this coroutine ends at once, so the enemy neither follows nor shoots unless
	/// startMoving is called.
	/// </summary>
	public virtual IEnumerator beginGame () {
		if(!testMode) {
			yield return new WaitForSeconds(10);
			canMove = true;
			yield return new WaitForSeconds(1);
			Action();
		}
	}

	public virtual void shoot() {

		// The integer form of Random.Range excludes its upper bound, so theInt is 1, 2 or 3. A
		// value of 1 or 3 fires one bomb, and 2 fires a pair.
		int theInt = Random.Range(1,4);
		Debug.Log(theInt);

		switch(theInt) {
			case 1:
			case 3: 
			case 4: 
				shoot1();
				break;
		}


		if(theInt == 2)
			StartCoroutine(shoot2());
	}

	public virtual void shoot1() {
		animationTarget.PlayAnim("open");
		Debug.Log("shooting 1");
		Instantiate(bombPrefab, transform.position, transform.rotation);
	}

	public virtual IEnumerator shoot2() {
		Debug.Log("shooting TWO");
		animationTarget.PlayAnim("open");
		Instantiate(bombPrefab, transform.position, transform.rotation);
		// The second bomb spawns 0.3 scaled seconds later, from wherever the enemy is at that
		// moment.
		yield return new WaitForSeconds(0.3f);
		Instantiate(bombPrefab, transform.position, transform.rotation);
	}
	
	public virtual void flag() {
		
		// This cancels shoot1, started by Action, and shoot, started by restart. The Switch timer
		// keeps running.
		CancelInvoke("shoot1");
		CancelInvoke("shoot");
		canMove = false;

		spikeys = GameObject.FindGameObjectsWithTag("spikeys");
		foreach (GameObject item in spikeys) {
			item.gameObject.SendMessage("boom", SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void restart() {
	
		if(!testMode) {
			canMove = true;
			InvokeRepeating("shoot", 4, 2);
		}
	}

	public virtual void Action () {
		InvokeRepeating("Switch", 0, 3);
		InvokeRepeating("shoot1", 2, 1.5f);
	}

	public virtual void Switch () {
		thatBoolean = !thatBoolean;
		
		if(thatBoolean == true)
			xspace = 12;
		if(thatBoolean == false)
			xspace = -1;
	}

	public virtual void death() {
		// Each call raises the hover height by 5 and resumes following, for example from the
		// default 10 to 15.
		yoffset = yoffset + 5;
		canMove = true;
	}

	public virtual void Update () {
		if(canMove) {
			// Lerp by deltaTime times 2 closes that fraction of the remaining gap each frame. At
			// 60 fps that is about 1/30 of the gap. The enemy eases toward a point yoffset above
			// and xspace beside the target, and z is copied outright. The target comes from Start,
			// so without an object named dude this throws once canMove is set.
			float newY = Mathf.Lerp (thisTransform.position.y, target.transform.position.y + yoffset, Time.deltaTime * ySmooth);
			Vector3 position = thisTransform.position;
			position.y = newY;
			thisTransform.position = position;
			float newX = Mathf.Lerp (thisTransform.position.x, target.transform.position.x + xspace, Time.deltaTime * xSmooth);
			position = thisTransform.position;
			position.x = newX;
			thisTransform.position = position;
			position = thisTransform.position;
			position.z = target.transform.position.z;
			thisTransform.position = position;
		}
	}

	public virtual void OnTriggerEnter (Collider other) {
		if (other.gameObject.CompareTag("Player")) {
		
			//lakitu removes himself
			stopMoving();

			other.gameObject.BroadcastMessage("death");
		}
	}

	public virtual void startMoving() {
		canMove = true;
	}

	public virtual void stopMoving() {
		canMove = false;
		transform.position = new Vector3(0, -16, 0);
	}
}
