using UnityEngine;
using System.Collections;

/// <summary>
/// Caps frame rate at 60, then loads controls2 after half a second.
/// </summary>
public class loadingScene : MonoBehaviour {

	IEnumerator Start () {
		Application.targetFrameRate = 60;
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel ("controls2");
	}
	
}
