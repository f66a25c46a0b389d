/*
 * Removes its own GameObject 25 seconds after it starts.
 */
using UnityEngine;

[System.Serializable]
public class destroy : MonoBehaviour {

	public virtual void Start () {
		Destroy(gameObject, 25);
	}
}
