/*
 * Flickers a light by setting its intensity to a random value between minAngle and maxAngle every
 * interval seconds.
 */
using UnityEngine;

public class firelIght : MonoBehaviour {

	public float interval = 0.3f;
    public float minAngle = 10;
    public float maxAngle = 90;
    private float timeLeft;
	
	public void Update(){
		
        timeLeft -= Time.deltaTime;
 
  	// timeLeft starts at 0, so the first Update already picks an intensity and restarts the
  	// countdown.
  	if(timeLeft < 0) {
            timeLeft = interval;
            GetComponent<Light>().intensity = Random.Range(minAngle, maxAngle);
        }
	}
	
	
	public void Main(){
		timeLeft = interval;}
}
