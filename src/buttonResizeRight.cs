using UnityEngine;

[System.Serializable]
public class buttonResizeRight : MonoBehaviour {

	public bool joystick;
	public bool joystickRight;
	public bool jumpbutton;
	public bool fireButton;
	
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

	/// <summary>
	/// Runs once in Awake, so the saved values are read before any Start method uses the stored
	/// position. Values saved later take effect only on the next load, and a second call would add
	/// every offset again.
	/// </summary>
	public void  Awake (){
		// PlayerPrefs.GetInt returns 0 for a missing key, so on a first run with nothing saved
		// every offset below adds nothing.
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
		// The four flags are checked independently, not as else-if; if more than one is set on the
		// same object, every matching block adds its offsets in turn and they accumulate.
		if(joystick){
			// Rect is a struct, so pixelInset returns a copy; each edit must be assigned back to
			// pixelInset or it is lost.
			Rect tempRect1 = GetComponent<GUITexture>().pixelInset;
			tempRect1.x = (GetComponent<GUITexture> ().pixelInset.x + padX);
			GetComponent<GUITexture>().pixelInset = tempRect1;
			Rect tempRect2 = GetComponent<GUITexture>().pixelInset;
			tempRect2.y = (GetComponent<GUITexture> ().pixelInset.y + padY);
			GetComponent<GUITexture>().pixelInset = tempRect2;
			Rect tempRect3 = GetComponent<GUITexture>().pixelInset;
			// padH is added to width and padW to height, the reverse of what the key names
			// suggest; the jump and fire blocks pair them the same way, so saved values must
			// follow this pairing.
			tempRect3.width = (GetComponent<GUITexture> ().pixelInset.width + padH);
			GetComponent<GUITexture>().pixelInset = tempRect3;
			Rect tempRect4 = GetComponent<GUITexture>().pixelInset;
			tempRect4.height = (GetComponent<GUITexture> ().pixelInset.height + padW);
			GetComponent<GUITexture>().pixelInset = tempRect4;

			// The screen adjustments apply only when the width is exactly 1024 or 960 pixels; any
			// other width, even 1023, keeps only the saved offsets. They add on top of the saved
			// values rather than replacing them, e.g. a saved padY of 30 at width 1024 moves y by
			// 170.
			if(Screen.width == 1024){
				Rect tempRect5 = GetComponent<GUITexture>().pixelInset;
				tempRect5.y = (GetComponent<GUITexture> ().pixelInset.y + 140);
				GetComponent<GUITexture>().pixelInset = tempRect5;
				Rect tempRect6 = GetComponent<GUITexture>().pixelInset;
				tempRect6.width = (GetComponent<GUITexture> ().pixelInset.width + 20);
				GetComponent<GUITexture>().pixelInset = tempRect6;
				Rect tempRect7 = GetComponent<GUITexture>().pixelInset;
				tempRect7.height = (GetComponent<GUITexture> ().pixelInset.height + 20);
				GetComponent<GUITexture>().pixelInset = tempRect7;
			}
			
			// The 960 case widens and heightens by 95 where the 1024 case adds 20; a change to one
			// width's numbers does not carry over to the other.
			if(Screen.width == 960){
				Rect tempRect8 = GetComponent<GUITexture>().pixelInset;
				tempRect8.x = (GetComponent<GUITexture> ().pixelInset.x + 10);
				GetComponent<GUITexture>().pixelInset = tempRect8;
				Rect tempRect9 = GetComponent<GUITexture>().pixelInset;
				tempRect9.y = (GetComponent<GUITexture> ().pixelInset.y + 15);
				GetComponent<GUITexture>().pixelInset = tempRect9;
				Rect tempRect10 = GetComponent<GUITexture>().pixelInset;
				tempRect10.width = (GetComponent<GUITexture> ().pixelInset.width + 95);
				GetComponent<GUITexture>().pixelInset = tempRect10;
				Rect tempRect11 = GetComponent<GUITexture>().pixelInset;
				tempRect11.height = (GetComponent<GUITexture> ().pixelInset.height + 95);
				GetComponent<GUITexture>().pixelInset = tempRect11;
			}
		}
		if(joystickRight){
			Rect tempRect12 = GetComponent<GUITexture>().pixelInset;
			tempRect12.x = (GetComponent<GUITexture> ().pixelInset.x + padX);
			GetComponent<GUITexture>().pixelInset = tempRect12;
			Rect tempRect13 = GetComponent<GUITexture>().pixelInset;
			tempRect13.y = (GetComponent<GUITexture> ().pixelInset.y + padY);
			GetComponent<GUITexture>().pixelInset = tempRect13;
			Rect tempRect14 = GetComponent<GUITexture>().pixelInset;
			tempRect14.width = (GetComponent<GUITexture> ().pixelInset.width + padH);
			GetComponent<GUITexture>().pixelInset = tempRect14;
			Rect tempRect15 = GetComponent<GUITexture>().pixelInset;
			tempRect15.height = (GetComponent<GUITexture> ().pixelInset.height + padW);
			GetComponent<GUITexture>().pixelInset = tempRect15;
			
			if(Screen.width == 1024){
				Rect tempRect16 = GetComponent<GUITexture>().pixelInset;
				tempRect16.y = (GetComponent<GUITexture> ().pixelInset.y + 140);
				GetComponent<GUITexture>().pixelInset = tempRect16;
				Rect tempRect17 = GetComponent<GUITexture>().pixelInset;
				tempRect17.width = (GetComponent<GUITexture> ().pixelInset.width + 20);
				GetComponent<GUITexture>().pixelInset = tempRect17;
				Rect tempRect18 = GetComponent<GUITexture>().pixelInset;
				tempRect18.height = (GetComponent<GUITexture> ().pixelInset.height + 20);
				GetComponent<GUITexture>().pixelInset = tempRect18;
			}
			
			if(Screen.width == 960){
				Rect tempRect19 = GetComponent<GUITexture>().pixelInset;
				// This matches the 960 block of the left pad except that x moves by 95 instead of
				// 10, so the two pads shift by different amounts on that width.
				tempRect19.x = (GetComponent<GUITexture> ().pixelInset.x + 95);
				GetComponent<GUITexture>().pixelInset = tempRect19;
				Rect tempRect20 = GetComponent<GUITexture>().pixelInset;
				tempRect20.y = (GetComponent<GUITexture> ().pixelInset.y + 15);
				GetComponent<GUITexture>().pixelInset = tempRect20;
				Rect tempRect21 = GetComponent<GUITexture>().pixelInset;
				tempRect21.width = (GetComponent<GUITexture> ().pixelInset.width + 95);
				GetComponent<GUITexture>().pixelInset = tempRect21;
				Rect tempRect22 = GetComponent<GUITexture>().pixelInset;
				tempRect22.height = (GetComponent<GUITexture> ().pixelInset.height + 95);
				GetComponent<GUITexture>().pixelInset = tempRect22;
			}
		}

		if(jumpbutton){
			Rect tempRect23 = GetComponent<GUITexture>().pixelInset;
			tempRect23.x = (GetComponent<GUITexture> ().pixelInset.x + jumpX);
			GetComponent<GUITexture>().pixelInset = tempRect23;
			Rect tempRect24 = GetComponent<GUITexture>().pixelInset;
			tempRect24.y = (GetComponent<GUITexture> ().pixelInset.y + jumpY);
			GetComponent<GUITexture>().pixelInset = tempRect24;
			Rect tempRect25 = GetComponent<GUITexture>().pixelInset;
			tempRect25.width = (GetComponent<GUITexture> ().pixelInset.width + jumpH);
			GetComponent<GUITexture>().pixelInset = tempRect25;
			Rect tempRect26 = GetComponent<GUITexture>().pixelInset;
			tempRect26.height = (GetComponent<GUITexture> ().pixelInset.height + jumpW);
			GetComponent<GUITexture>().pixelInset = tempRect26;

			// Worked example: a jump button with all saved values 0 at width 1024 ends up 440
			// right, 140 up and 20 larger in each dimension than its inset at load.
			if(Screen.width == 1024){
				Rect tempRect27 = GetComponent<GUITexture>().pixelInset;
				tempRect27.x = (GetComponent<GUITexture> ().pixelInset.x + 440);
				GetComponent<GUITexture>().pixelInset = tempRect27;
				Rect tempRect28 = GetComponent<GUITexture>().pixelInset;
				tempRect28.y = (GetComponent<GUITexture> ().pixelInset.y + 140);
				GetComponent<GUITexture>().pixelInset = tempRect28;
				Rect tempRect29 = GetComponent<GUITexture>().pixelInset;
				tempRect29.width = (GetComponent<GUITexture> ().pixelInset.width + 20);
				GetComponent<GUITexture>().pixelInset = tempRect29;
				Rect tempRect30 = GetComponent<GUITexture>().pixelInset;
				tempRect30.height = (GetComponent<GUITexture> ().pixelInset.height + 20);
				GetComponent<GUITexture>().pixelInset = tempRect30;
			}
			
			if(Screen.width == 960){
				Rect tempRect31 = GetComponent<GUITexture>().pixelInset;
				tempRect31.x = (GetComponent<GUITexture> ().pixelInset.x + 325);
				GetComponent<GUITexture>().pixelInset = tempRect31;
				Rect tempRect32 = GetComponent<GUITexture>().pixelInset;
				tempRect32.y = (GetComponent<GUITexture> ().pixelInset.y + 15);
				GetComponent<GUITexture>().pixelInset = tempRect32;
				Rect tempRect33 = GetComponent<GUITexture>().pixelInset;
				tempRect33.width = (GetComponent<GUITexture> ().pixelInset.width + 90);
				GetComponent<GUITexture>().pixelInset = tempRect33;
				Rect tempRect34 = GetComponent<GUITexture>().pixelInset;
				tempRect34.height = (GetComponent<GUITexture> ().pixelInset.height + 90);
				GetComponent<GUITexture>().pixelInset = tempRect34;
			}
		}
		
		if(fireButton){
			Rect tempRect35 = GetComponent<GUITexture>().pixelInset;
			tempRect35.x = (GetComponent<GUITexture> ().pixelInset.x + fireX);
			GetComponent<GUITexture>().pixelInset = tempRect35;
			Rect tempRect36 = GetComponent<GUITexture>().pixelInset;
			tempRect36.y = (GetComponent<GUITexture> ().pixelInset.y + fireY);
			GetComponent<GUITexture>().pixelInset = tempRect36;
			Rect tempRect37 = GetComponent<GUITexture>().pixelInset;
			tempRect37.width = (GetComponent<GUITexture> ().pixelInset.width + fireH);
			GetComponent<GUITexture>().pixelInset = tempRect37;
			Rect tempRect38 = GetComponent<GUITexture>().pixelInset;
			tempRect38.height = (GetComponent<GUITexture> ().pixelInset.height + fireW);
			GetComponent<GUITexture>().pixelInset = tempRect38;

			// The fire button moves further than the jump button on this width (475 and 160
			// against 440 and 140), which keeps the two apart.
			if(Screen.width == 1024){
				Rect tempRect39 = GetComponent<GUITexture>().pixelInset;
				tempRect39.x = (GetComponent<GUITexture> ().pixelInset.x + 475);
				GetComponent<GUITexture>().pixelInset = tempRect39;
				Rect tempRect40 = GetComponent<GUITexture>().pixelInset;
				tempRect40.y = (GetComponent<GUITexture> ().pixelInset.y + 160);
				GetComponent<GUITexture>().pixelInset = tempRect40;
				Rect tempRect41 = GetComponent<GUITexture>().pixelInset;
				tempRect41.width = (GetComponent<GUITexture> ().pixelInset.width + 20);
				GetComponent<GUITexture>().pixelInset = tempRect41;
				Rect tempRect42 = GetComponent<GUITexture>().pixelInset;
				tempRect42.height = (GetComponent<GUITexture> ().pixelInset.height + 20);
				GetComponent<GUITexture>().pixelInset = tempRect42;
			}
			
			if(Screen.width == 960){
				Rect tempRect43 = GetComponent<GUITexture>().pixelInset;
				tempRect43.x = (GetComponent<GUITexture> ().pixelInset.x + 375);
				GetComponent<GUITexture>().pixelInset = tempRect43;
				Rect tempRect44 = GetComponent<GUITexture>().pixelInset;
				tempRect44.y = (GetComponent<GUITexture> ().pixelInset.y + 90);
				GetComponent<GUITexture>().pixelInset = tempRect44;
				Rect tempRect45 = GetComponent<GUITexture>().pixelInset;
				tempRect45.width = (GetComponent<GUITexture> ().pixelInset.width + 70);
				GetComponent<GUITexture>().pixelInset = tempRect45;
				Rect tempRect46 = GetComponent<GUITexture>().pixelInset;
				tempRect46.height = (GetComponent<GUITexture> ().pixelInset.height + 70);
				GetComponent<GUITexture>().pixelInset = tempRect46;
			}
		}

		// Recorded only after all offsets are applied, so this is the final bottom-left corner.
		// Any later change to pixelInset is not reflected here.
		startingPosition = new Vector2 (GetComponent<GUITexture> ().pixelInset.x, GetComponent<GUITexture> ().pixelInset.y);
		// Centre is corner plus half the size; e.g. x 100 with width 80 gives a centre x of 140. A
		// negative width or height from the saved values would put this centre below or left of
		// the corner.
		startingScreenCenter = new Vector2 (GetComponent<GUITexture> ().pixelInset.x + GetComponent<GUITexture> ().pixelInset.width * 0.5f, GetComponent<GUITexture> ().pixelInset.y + GetComponent<GUITexture> ().pixelInset.height * 0.5f);
	}
}
