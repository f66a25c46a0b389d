/*
 * Resizes and shifts this object's GUITexture pixel inset in Awake, but only for the exact screen
 * widths 1024 and 960. Insets right of x 240 and insets left of it get different offsets. It then
 * records the final corner and center. At any other width the inset is left as it is but is still
 * recorded.
 */
using UnityEngine;

[System.Serializable]
public class buttonresize : MonoBehaviour {

	public Vector2 startingPosition;
	public Vector2 startingScreenCenter;

	public virtual void Awake () {

		// An inset at exactly x 240 matches neither test. The right-side block only increases x,
		// so it can never push the inset into the left-side block below.
		if (GetComponent<GUITexture>().pixelInset.x > 240) {
			if(Screen.width == 1024) {
				Rect inset = GetComponent<GUITexture>().pixelInset;
				// Example: at width 1024, an inset of (300, 20, 50, 50) becomes (770, 150, 125,
				// 125).
				inset.x = inset.x + 470;
				inset.y = inset.y + 130;
				inset.width = inset.width + 75;
				inset.height = inset.height + 75;
				GetComponent<GUITexture>().pixelInset = inset;
			}
			if(Screen.width == 960) {
				Rect inset = GetComponent<GUITexture>().pixelInset;
				inset.x = inset.x + 345;
				inset.width = inset.width + 135;
				inset.height = inset.height + 135;
				GetComponent<GUITexture>().pixelInset = inset;
			}
		}

		if (GetComponent<GUITexture>().pixelInset.x < 240) {
			if(Screen.width == 1024) {
				Rect inset = GetComponent<GUITexture>().pixelInset;
				inset.x = inset.x + 25;
				inset.y = inset.y + 130;
				inset.width = inset.width + 60;
				inset.height = inset.height + 60;
				GetComponent<GUITexture>().pixelInset = inset;
			}
			if(Screen.width == 960) {
				Rect inset = GetComponent<GUITexture>().pixelInset;
				inset.x = inset.x + 25;
				inset.y = inset.y + 10;
				inset.width = inset.width + 120;
				inset.height = inset.height + 120;
				GetComponent<GUITexture>().pixelInset = inset;
			}
		}

		// This is taken after the adjustments, so both stored values describe the resized inset.
		startingPosition = new Vector2(GetComponent<GUITexture>().pixelInset.x, GetComponent<GUITexture>().pixelInset.y);

		startingScreenCenter = new Vector2(
			GetComponent<GUITexture>().pixelInset.x + GetComponent<GUITexture>().pixelInset.width * 0.5f, 
			GetComponent<GUITexture>().pixelInset.y + GetComponent<GUITexture>().pixelInset.height * 0.5f
		);
	}
}
