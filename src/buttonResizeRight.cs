/*
 * Places an on-screen control's GUITexture at startup by adding player-saved offsets and sizes
 * from PlayerPrefs to its pixelInset. It then adds fixed extra shifts when the screen is exactly
 * 1024 or 960 pixels wide. The four bool flags, set per object, choose which group of saved values
 * applies. Each enabled flag re-reads the current inset, so if several are on, their offsets
 * stack. The final corner and centre of the inset are then kept in public fields.
 */
using UnityEngine;

[System.Serializable]
public class buttonResizeRight : MonoBehaviour {

	public bool joystick;
	public bool joystickRight;
	public bool jumpbutton;
	public bool fireButton;
	
	/// <summary>
	/// These are deltas added to the existing inset, not absolute positions or sizes.
	/// </summary>
	public int fireX;
	public int fireY;
	public int fireH;
	public int fireW;
	public int jumpX;
	public int jumpY;
	public int jumpH;
	public int jumpW;
	public int padX;
	public int padY;
	public int padH;
	public int padW;
	public Vector2 startingPosition;
	public Vector2 startingScreenCenter;

	public void  Awake (){
		// PlayerPrefs.GetInt returns 0 for a key never saved, so unsaved values leave the inset
		// unchanged.
		fireX = PlayerPrefs.GetInt ("fireX");
		fireY = PlayerPrefs.GetInt ("fireY");
		fireH = PlayerPrefs.GetInt ("fireH");
		fireW = PlayerPrefs.GetInt ("fireW");
		
		jumpX = PlayerPrefs.GetInt ("jumpX");
		jumpY = PlayerPrefs.GetInt ("jumpY");
		jumpH = PlayerPrefs.GetInt ("jumpH");
		jumpW = PlayerPrefs.GetInt ("jumpW");
		
		padX = PlayerPrefs.GetInt ("padX");
		padY = PlayerPrefs.GetInt ("padY");
		padH = PlayerPrefs.GetInt ("padH");
		padW = PlayerPrefs.GetInt ("padW");
		if(joystick){
			// Rect is a struct, so pixelInset returns a copy; the edited copy must be assigned back
			// to pixelInset or the edits are lost.
			Rect inset = GetComponent<GUITexture>().pixelInset;
			// Code that saves these keys must keep this pairing: the H key feeds width and the W
			// key feeds height.
			inset.x = inset.x + padX;
			inset.y = inset.y + padY;
			inset.width = inset.width + padH;
			inset.height = inset.height + padW;
			GetComponent<GUITexture>().pixelInset = inset;

			// Extra shifts apply only at exactly these two widths; any other width keeps just the
			// saved deltas.
			if(Screen.width == 1024){
				inset.y = inset.y + 140;
				inset.width = inset.width + 20;
				inset.height = inset.height + 20;
				GetComponent<GUITexture>().pixelInset = inset;
			}
			
			// These build on the already-offset inset: x 10 with padX 5 becomes 15, then 25 here.
			if(Screen.width == 960){
				inset.x = inset.x + 10;
				inset.y = inset.y + 15;
				inset.width = inset.width + 95;
				inset.height = inset.height + 95;
				GetComponent<GUITexture>().pixelInset = inset;
			}
		}
		if(joystickRight){
			Rect inset = GetComponent<GUITexture>().pixelInset;
			inset.x = inset.x + padX;
			inset.y = inset.y + padY;
			inset.width = inset.width + padH;
			inset.height = inset.height + padW;
			GetComponent<GUITexture>().pixelInset = inset;
			
			if(Screen.width == 1024){
				inset.y = inset.y + 140;
				inset.width = inset.width + 20;
				inset.height = inset.height + 20;
				GetComponent<GUITexture>().pixelInset = inset;
			}
			
			if(Screen.width == 960){
				// This block differs from the left pad's only in this x shift: 95 here instead of
				// 10.
				inset.x = inset.x + 95;
				inset.y = inset.y + 15;
				inset.width = inset.width + 95;
				inset.height = inset.height + 95;
				GetComponent<GUITexture>().pixelInset = inset;
			}
		}

		if(jumpbutton){
			Rect inset = GetComponent<GUITexture>().pixelInset;
			inset.x = inset.x + jumpX;
			inset.y = inset.y + jumpY;
			inset.width = inset.width + jumpH;
			inset.height = inset.height + jumpW;
			GetComponent<GUITexture>().pixelInset = inset;

			if(Screen.width == 1024){
				inset.x = inset.x + 440;
				inset.y = inset.y + 140;
				inset.width = inset.width + 20;
				inset.height = inset.height + 20;
				GetComponent<GUITexture>().pixelInset = inset;
			}
			
			if(Screen.width == 960){
				inset.x = inset.x + 325;
				inset.y = inset.y + 15;
				inset.width = inset.width + 90;
				inset.height = inset.height + 90;
				GetComponent<GUITexture>().pixelInset = inset;
			}
		}
		
		if(fireButton){
			Rect inset = GetComponent<GUITexture>().pixelInset;
			inset.x = inset.x + fireX;
			inset.y = inset.y + fireY;
			inset.width = inset.width + fireH;
			inset.height = inset.height + fireW;
			GetComponent<GUITexture>().pixelInset = inset;

			if(Screen.width == 1024){
				inset.x = inset.x + 475;
				inset.y = inset.y + 160;
				inset.width = inset.width + 20;
				inset.height = inset.height + 20;
				GetComponent<GUITexture>().pixelInset = inset;
			}
			
			if(Screen.width == 960){
				inset.x = inset.x + 375;
				inset.y = inset.y + 90;
				inset.width = inset.width + 70;
				inset.height = inset.height + 70;
				GetComponent<GUITexture>().pixelInset = inset;
			}
		}

		// These are read after every block, so they include all saved and screen-specific shifts.
		startingPosition = new Vector2 (GetComponent<GUITexture> ().pixelInset.x, GetComponent<GUITexture> ().pixelInset.y);
		// The centre is the corner plus half the size: x 20 with width 100 gives centre x 70.
		startingScreenCenter = new Vector2 (GetComponent<GUITexture> ().pixelInset.x + GetComponent<GUITexture> ().pixelInset.width * 0.5f, GetComponent<GUITexture> ().pixelInset.y + GetComponent<GUITexture> ().pixelInset.height * 0.5f);
	}
}
