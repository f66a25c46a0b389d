/*
 * Scrolls this renderer's main texture horizontally to follow the target's x position each frame.
 */
using UnityEngine;

public class UVScrollerAnimation2 : MonoBehaviour {
public CharacterController character;
public Transform target;
public float scrollSpeed = 0.1f;
public float offset;
public Renderer rend;    
public float followY = 0.1f;



private Vector2 velocity;

 private Transform thisTransform;

	// Use this for initialization
	 void Start() {
        rend = GetComponent<Renderer>();
		thisTransform = transform;
		
    }   

    // Update is called once per frame
	void Update(){
		offset = target.position.x;
		// The offset is the target's x divided by 100, so moving from x 0 to x 250 shifts the
		// texture by 2.5 full repeats.
		GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", new Vector2(offset/100, 0));
		
	}
}
