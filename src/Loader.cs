/*
 * Spawns a rising staircase of platform prefabs. Each loadStuff call advances a counter and places
 * either a regular or a flag platform one step further right and up. xPos and yPos accumulate on
 * this component, so every spawn position depends on how many spawns came before.
 */
using UnityEngine;

public class Loader : MonoBehaviour {

	public GameObject[] platforms;
	public GameObject[] platformsFlag;
	public GameObject Player;
	public int flappy;
	public GameObject mainPart;
	public int xPos = 40;
	public int yPos = 150;
	public int count = 0;
	
	void Start ()
	{

	}

	public void loadStuff()
	{
		count = count + 1;
		Debug.Log(""+count);
		
		// Only the listed counts get a flag platform. For example, the first call makes count 1
		// and loads a regular platform, and the second makes 2 and loads a flag platform.
		if (count == 2 || count == 4 || count == 7 || count == 10 || count == 13 || count == 16 || count == 20 || count == 25 || count == 30 || count == 35 || count == 40 || count == 45 || count == 50)
		{
			loadFlag();
		}
		else
		{
			loadReg();
		}
		
		
	}
	
	public void loadReg()
	{
		// Each step moves 40 right and 30 up from the last spawn, so the first spawn from the
		// defaults lands at x 80, y 180.
		xPos = xPos + 40;
		yPos = yPos + 30;
		Debug.Log("spawn bricks called");
		GameObject platforming;
		// Random.Range with int bounds excludes the upper bound, so the index runs from 0 to
		// Length-1. An empty array has no valid index.
		platforming = Instantiate(platforms[Random.Range(0, platforms.Length)], transform.position, transform.rotation);
		platforming.SetActive(true);

		Vector3 pos = platforming.transform.position;
		pos.x = xPos;
		pos.y = yPos;
		platforming.transform.position = pos;
	}
	
	public void loadFlag()
	{
		xPos = xPos + 40;
		yPos = yPos + 30;
		Debug.Log("spawn flag brinks called");
		GameObject platforming;
		platforming = Instantiate(platformsFlag[Random.Range(0, platformsFlag.Length)], transform.position, transform.rotation);
		platforming.SetActive(true);
		
		Vector3 pos = platforming.transform.position;
		pos.x = xPos;
		pos.y = yPos;
		platforming.transform.position = pos;
	}
	
	public void loadFlagStuff()
	{
		xPos = xPos + 40;
		// This moves the same step right as regular spawns but 80 up instead of 30, which lifts
		// every later platform higher.
		yPos = yPos + 80;
		Debug.Log("spawn from within flag section");
		GameObject platforming;
		platforming = Instantiate(platforms[Random.Range(0, platforms.Length)], transform.position, transform.rotation);
		platforming.SetActive(true);
		
		Vector3 pos = platforming.transform.position;
		pos.x = xPos;
		pos.y = yPos;
		platforming.transform.position = pos;
	}
}
