/*
 * Switches between eight song objects. Each method from s1 to s8 turns its own song object on,
 * together with its children, and turns the other seven off. Calling any one of them therefore
 * leaves only that song's object active, whichever was active before. The selector object itself
 * is kept across level loads, so the methods can be called from later scenes.
 */
using UnityEngine;

[System.Serializable]
public class jukeBox : MonoBehaviour {

	public GameObject song1;
	public GameObject song2;
	public GameObject song3;
	public GameObject song4;
	public GameObject song5;
	public GameObject song6;
	public GameObject song7;
	public GameObject song8;

	public virtual void Awake () {
		// This keeps this object and its children across level loads. Song objects outside its
		// hierarchy are not covered by this call.
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// An unassigned song field throws at its line, and the objects set after that line keep their
	/// old state.
	/// </summary>
	public virtual void s1() {
		// SetActiveRecursively also sets every child of the song object, so anything placed under
		// a song object turns on and off with it. Each object is set only once per method, so the
		// order of the eight calls does not change the result.
		song1.gameObject.SetActiveRecursively(true);
		song2.gameObject.SetActiveRecursively(false);
		song3.gameObject.SetActiveRecursively(false);
		song4.gameObject.SetActiveRecursively(false);
		song5.gameObject.SetActiveRecursively(false);
		song6.gameObject.SetActiveRecursively(false);
		song7.gameObject.SetActiveRecursively(false);
		song8.gameObject.SetActiveRecursively(false);
	}
	public virtual void s2() {
		song1.gameObject.SetActiveRecursively(false);
		song2.gameObject.SetActiveRecursively(true);
		song3.gameObject.SetActiveRecursively(false);
		song4.gameObject.SetActiveRecursively(false);
		song5.gameObject.SetActiveRecursively(false);
		song6.gameObject.SetActiveRecursively(false);
		song7.gameObject.SetActiveRecursively(false);
		song8.gameObject.SetActiveRecursively(false);
	}
	public virtual void s3() {
		song1.gameObject.SetActiveRecursively(false);
		song2.gameObject.SetActiveRecursively(false);
		song3.gameObject.SetActiveRecursively(true);
		song4.gameObject.SetActiveRecursively(false);
		song5.gameObject.SetActiveRecursively(false);
		song6.gameObject.SetActiveRecursively(false);
		song7.gameObject.SetActiveRecursively(false);
		song8.gameObject.SetActiveRecursively(false);
	}
	public virtual void s4() {
		song1.gameObject.SetActiveRecursively(false);
		song2.gameObject.SetActiveRecursively(false);
		song3.gameObject.SetActiveRecursively(false);
		song4.gameObject.SetActiveRecursively(true);
		song5.gameObject.SetActiveRecursively(false);
		song6.gameObject.SetActiveRecursively(false);
		song7.gameObject.SetActiveRecursively(false);
		song8.gameObject.SetActiveRecursively(false);
	}
	public virtual void s5() {
		song1.gameObject.SetActiveRecursively(false);
		song2.gameObject.SetActiveRecursively(false);
		song3.gameObject.SetActiveRecursively(false);
		song4.gameObject.SetActiveRecursively(false);
		song5.gameObject.SetActiveRecursively(true);
		song6.gameObject.SetActiveRecursively(false);
		song7.gameObject.SetActiveRecursively(false);
		song8.gameObject.SetActiveRecursively(false);
	}
	public virtual void s6() {
		song1.gameObject.SetActiveRecursively(false);
		song2.gameObject.SetActiveRecursively(false);
		song3.gameObject.SetActiveRecursively(false);
		song4.gameObject.SetActiveRecursively(false);
		song5.gameObject.SetActiveRecursively(false);
		song6.gameObject.SetActiveRecursively(true);
		song7.gameObject.SetActiveRecursively(false);
		song8.gameObject.SetActiveRecursively(false);
	}
	public virtual void s7() {
		song1.gameObject.SetActiveRecursively(false);
		song2.gameObject.SetActiveRecursively(false);
		song3.gameObject.SetActiveRecursively(false);
		song4.gameObject.SetActiveRecursively(false);
		song5.gameObject.SetActiveRecursively(false);
		song6.gameObject.SetActiveRecursively(false);
		song7.gameObject.SetActiveRecursively(true);
		song8.gameObject.SetActiveRecursively(false);
	}
	/// <summary>
	/// Every method follows the same pattern. A ninth song would need a new field, a new method,
	/// and an added false line in each of the existing eight.
	/// </summary>
	public virtual void s8() {
		song1.gameObject.SetActiveRecursively(false);
		song2.gameObject.SetActiveRecursively(false);
		song3.gameObject.SetActiveRecursively(false);
		song4.gameObject.SetActiveRecursively(false);
		song5.gameObject.SetActiveRecursively(false);
		song6.gameObject.SetActiveRecursively(false);
		song7.gameObject.SetActiveRecursively(false);
		song8.gameObject.SetActiveRecursively(true);
	}
}
