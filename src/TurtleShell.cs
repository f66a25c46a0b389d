using UnityEngine;


/// <summary>
/// Shows one turtle shell model at a time and picks day or night to go with it.
/// </summary>
public class TurtleShell : MonoBehaviour {
	
	public enum shellEnum { GREEN, RED, PEPPERMINT, LAVA, GIRLCANDY, ICE, SKELETON, PINK, TOTAL_SHELLS /* <- total number of shells, keep it as last item before END */};
	public int turtleCount;
	public GameObject[] TurtleArray;
	// use these textures
	public Object[] shellMat = new Object[(int)shellEnum.TOTAL_SHELLS];
	
	
	public ThemeControl themeController;
	
	/// <summary>
	/// Sized from the enum count, 9 including TOTAL_SHELLS, while shellMat has 8 slots.
	/// </summary>
	public TurtleShell ()
	{
		// for some reason we can not use the normal enum made above (TURTLES in this case)
		// so we set this equal to how many items are in the enum and us this to declare our arrays
		
		turtleCount =  System.Enum.GetValues(typeof( shellEnum )).Length;
		TurtleArray = new GameObject[turtleCount];
	}
	
	// Use this for initialization
	void Start () {
		
		// and, subdivide the array that holds the turtle materials
			shellMat[(int)shellEnum.GREEN] = Resources.Load("Materials/green turtle");
			shellMat[(int)shellEnum.RED] = Resources.Load("Materials/red turtle");
			shellMat[(int)shellEnum.PEPPERMINT] = Resources.Load("Materials/peppermint turtle");
			
			shellMat[(int)shellEnum.LAVA] = Resources.Load("Materials/lava turtle");
			
			shellMat[(int)shellEnum.GIRLCANDY] = Resources.Load("Materials/girly candy turtle");
			shellMat[(int)shellEnum.ICE] = Resources.Load("Materials/ice turtle");
			shellMat[(int)shellEnum.SKELETON] = Resources.Load("Materials/skeleton turtle");
			shellMat[(int)shellEnum.PINK] = Resources.Load("Materials/pink turtle");
		
	
	}



public void SwapShell (int i)
{
	// LAVA selects night; every other shell selects day.
	if (i == (int)shellEnum.LAVA)themeController.setNight(); else themeController.setDay();
		//loop through the array of items in the list
		for (int ct = 0; ct < shellMat.Length; ct++)
		{
			// if the item that is not that specific item
			if (i != ct)
			{
				//hide all but the one specificed
				TurtleArray[ct].SetActive(false);
					
			}
		
			// Every TurtleArray slot up to shellMat.Length must be assigned, or SetActive throws.
			if (i == ct)
			{
				TurtleArray[ct].SetActive(true);
			}
		}
	

}
}
