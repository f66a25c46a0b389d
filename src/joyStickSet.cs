/*
 * On start, if the screen is at least 1000 pixels wide, raises this object by 0.05 on y and
 * shrinks its x and y scale to 90 percent.
 */
using UnityEngine;

[System.Serializable]
public class joyStickSet : MonoBehaviour {

	public int whereY;

	public virtual void Start () {

		if(Screen.width >= 1000) {
			Vector3 position = transform.position;
			position.y = position.y + 0.05f;
			transform.position = position;
			Vector3 scale = transform.localScale;
			scale.x = scale.x * 0.9f;
			scale.y = scale.y * 0.9f;
			transform.localScale = scale;
		}
	}
}
