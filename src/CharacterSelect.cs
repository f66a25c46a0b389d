using UnityEngine;
using ChartboostSDK;
using UnityEngine.UI;
using System;
using System.Linq;
using System.Collections.Generic;

/// <summary>
/// Drives the character and hat shop. Prices live in shopItems and unlock flags in unlockedItems,
/// both keyed by PurchasableItems names, and a PlayerPrefs int of 1 under the same name marks a
/// bought item.
/// </summary>
public class CharacterSelect : MonoBehaviour
{
    //hat type required for enum
    enum HatType
    {
        //List in same order as the hat prefabs
        Top1 = 0,
        Top2,
        Tiny,

        Wizard,
        Viking,

        CrownCandy,
        CrownFire,

        //Boy and Girl versions in same slot
        MohawkBoy,
        MohawkGirl,

        Cap1,
        Cap2,
        Cap3,

        Count
    }

    /// <summary>
    /// Turtles take indices 0 to 9 and hats start at Top1Hat. Hat index n maps to item n + Top1Hat,
    /// so HatPrefabs and Hats must follow the hat order here.
    /// </summary>
    public enum PurchasableItems
    {
        GreenTurtle,
        RedTurtle,
        PinkTurtle,
        IceTurtle,
        PeppermintTurtle,
        GirlCandyTurtle, //same candy turtle and cookie
        CookieTurtle,
        LavaTurtle, //same lava and skeleton turtle
        SkeletonTurtle,
        WizardTurtle,


        Top1Hat,
        Top2Hat,
        TinyHat,
        WizardHat,
        VikingHat,

        CandyCrownHat,  //same candy crown and fire crown
        FireCrownHat,
        MohawkBoyHat,   //same Mohawks
        MohawkGirlHat, //differential color
        Ballcap1Hat, //differential color, boy and girl images
        Ballcap2Hat, 
        Ballcap3Hat, 

        Count
    }

    /// <summary>
    /// Only Count is read, as the offset where hat items begin. It must equal the number of turtle
    /// entries in PurchasableItems, which is 10 here, the same as Top1Hat.
    /// </summary>
    enum TurtleType
    {
        Green,
        Red,
        Pink,
        Ice,
        Peppermint,
        GirlCandy, 
        Cookie,
        Lava,
        Skeleton,
        Wizard,
        Count
    }

    public GameObject[] TopTurtleArray;
    public GameObject[] TurtlesOnButtonsArray;
    public GameObject[] TurtlesInPlayArray;
    public GameObject[] TurtleHeadsShop;
    public GameObject[] TurtleHeadsPlay;
    public GameObject[] Hats;
    public GameObject[] HatPrefabs;


    //The key will be the item names, the values are the prices of the items  (both turtles and hats)
    private Dictionary<string, int> shopItems;

    //The key will be the item names, the values are whether the item is already unlocked (both turtles and hats)
    private Dictionary<string, bool> unlockedItems;


    /// <summary>
    /// This is the last unlocked turtle. ApplyHat and the not-enough-coins close both redraw it, so
    /// a locked preview never persists here.
    /// </summary>
    private int selectedTurtle; //0 by default, mirrors initial selection of green turtle
    /// <summary>
    /// This holds a PurchasableItems name for the turtle or hat now previewed, and it is the item
    /// the purchase buttons act on.
    /// </summary>
    private string selectedItemId;

    //Top Turtle and Backscroll UI
    public GameObject HatPoint;
    public GameObject ScrollView;
    public Canvas ScrollingCanvas;
    public Canvas MainCanvas;
    public Canvas AuxCanvas;

    public Image NotEnoughCoinsPopUp;
    public Image PurchasePopUp;
    public Button LockedButton;
    public Button PlayCharacterButton;
    public Button PurchaseButton;
    public Button CloseButton;
    public Button CheckButton;

    public Image CoinIcon;
    public Image PriceTag;
    public Text PriceTagText;
    public Text PurchaseText;
    public Text CoinLabel;
    public Text MainCoinLabel;

    public Camera MainCam;
    public Camera MenuCam;

    //offscreen movement of top turtle
    private float TURTLE_POS_X;
    private float TURTLE_POS_Y = -35.9f;
    private float TURTLE_POS_Z = -82.4f;
    private float TURTLE_ROT_X = 1.5f;
    private float TURTLE_ROT_Y = 129.32f;
    private float TURTLE_ROT_Z = 356.78f;
    private float TURTLE_SCA_X = 9;
    private float TURTLE_SCA_Y = 9;
    private float TURTLE_SCA_Z = 9;

    private float TOP_TURTLE_POS_X;
    private float TOP_TURTLE_POS_Y = -87;
    private float TOP_TURTLE_POS_Z = -428;
    private float TOP_TURTLE_ROT_X;
    private float TOP_TURTLE_ROT_Y = 124.3f;
    private float TOP_TURTLE_ROT_Z = 358.3f;
    private float TOP_TURTLE_SCA_X = 22;
    private float TOP_TURTLE_SCA_Y = 22;
    private float TOP_TURTLE_SCA_Z = 22;


    private float HAT_POS_X = 105;
    private float HAT_POS_Y = -26;
    private float HAT_POS_Z;
    private float HAT_ROT_X;
    private float HAT_ROT_Y;
    private float HAT_ROT_Z;
    private float HAT_SCA_X = 27;
    private float HAT_SCA_Y = 27;
    private float HAT_SCA_Z = 27;


    //PreProgrammed classification of price tiers
    public int PRICE_TIER_1 = 50;
    public int PRICE_TIER_2 = 75;
    public int PRICE_TIER_3 = 100;
    public int PRICE_TIER_4 = 150;
    public int PRICE_TIER_5 = 200;


    /// <summary>
    /// The shop must be filled before anything calls isItemUnlocked, because that lookup throws on
    /// a missing key.
    /// </summary>
    void Start()
    {
        //self explanatory
        initializeShop();
        closePurchaseWindow();
        disablePurchaseButton();





        //this adds the hats that the player had selected before from last time
        int selectedHat = UnityEngine.PlayerPrefs.GetInt("SelectedHat");
        // A missing key reads as 0, so the green turtle is chosen by default.
        int selectedTurtle = UnityEngine.PlayerPrefs.GetInt("SelectedTurtle");

        // SelectCharacter clears SelectedHat, and selectedHat was read beforehand so the saved hat
        // survives.
        SelectCharacter(selectedTurtle);


        //compare to the key names of unlocked items in the dictionary
        string key = Enum.GetName(typeof(PurchasableItems), selectedHat + (int)PurchasableItems.Top1Hat);
        if (selectedHat == -1)
        {
            PlayerPrefs.SetInt("SelectedHat", -1);
        }
        else if (isItemUnlocked(key))
        {
            ApplyHat(selectedHat);
        }





        ScrollingCanvas.enabled = false;
        AuxCanvas.enabled = false;
        MenuCam.enabled = false;

    }


    //just fills the dictionaries of purchasable/unlocked items
    private void initializeShop()
    {
        // Both dictionaries are rebuilt on every call, so calling this twice wipes in-memory
        // unlock state back to what PlayerPrefs holds.
        shopItems = new Dictionary<string, int>();
        unlockedItems = new Dictionary<string, bool>();

        //the first one is free
        UnityEngine.PlayerPrefs.SetInt("GreenTurtle", 1);
        

        foreach (var item in Enum.GetValues(typeof(PurchasableItems)))
        {
            var key = item.ToString();

            int price;
            switch (key)
            {
                case "GreenTurtle": price = PRICE_TIER_1; break;
                case "RedTurtle": price = PRICE_TIER_3; break;
                case "PinkTurtle": price = PRICE_TIER_3; break;
                case "IceTurtle": price = PRICE_TIER_3; break;
                case "PeppermintTurtle": price = PRICE_TIER_4; break;
                case "GirlCandyTurtle": price = PRICE_TIER_4; break;
                case "CookieTurtle": price = PRICE_TIER_4; break;
                case "LavaTurtle": price = PRICE_TIER_5; break;
                case "SkeletonTurtle": price = PRICE_TIER_4; break;
                case "WizardTurtle": price = PRICE_TIER_4; break;


                case "Top1Hat": price = PRICE_TIER_1; break;
                case "Top2Hat": price = PRICE_TIER_1; break;
                case "TinyHat": price = PRICE_TIER_1; break;
                case "WizardHat": price = PRICE_TIER_2; break;
                case "VikingHat": price = PRICE_TIER_3; break;
                case "CandyCrownHat": price = PRICE_TIER_1; break;
                case "FireCrownHat": price = PRICE_TIER_3; break;
                case "MohawkBoyHat": price = PRICE_TIER_1; break;
                case "MohawkGirlHat": price = PRICE_TIER_1; break;
                case "Ballcap1Hat": price = PRICE_TIER_1; break;
                case "Ballcap2Hat": price = PRICE_TIER_1; break;
                case "Ballcap3Hat": price = PRICE_TIER_1; break;

                // Any item added to the enum without its own case falls into tier 3.
                default: price = PRICE_TIER_3; break;
            }

            shopItems.Add(key, price);

            // Only exactly 1 counts as unlocked, and a missing key reads as 0.
            int unlocked = UnityEngine.PlayerPrefs.GetInt(key);
            bool isUnlocked = false;
            if (unlocked == 1)
            {
                isUnlocked = true;
            }
            unlockedItems.Add(key, isUnlocked);
        }
    }


    //////BUTTONS////////////////

    //opens up the selection screen
    public void ExpandWindow()
    {
        MainCam.enabled = false;
        MenuCam.enabled = true;
        MainCanvas.enabled = false;
        ScrollingCanvas.enabled = true;
        AuxCanvas.enabled = true;

        // SendMessage looks up the method by name at runtime, so renaming UILight on ThemeControl
        // breaks this call without any compile error.
        GameObject.FindGameObjectWithTag("themeControl").GetComponent("ThemeControl").SendMessage("UILight");

        CoinLabel.text = UnityEngine.PlayerPrefs.GetInt("coins").ToString();

        darkenLockedItems();
    }


    //returns to the main menu
    public void ExitWindow()
    {
        Debug.Log("exit window called");
        GameObject.FindGameObjectWithTag("Player").GetComponent("scoreKeeper").SendMessage("updateUI");
        GameObject.FindGameObjectWithTag("themeControl").GetComponent("ThemeControl").SendMessage("gameLight");


        MenuCam.enabled = false;
        MainCam.enabled = true;
        MainCanvas.enabled = true;
        ScrollingCanvas.enabled = false;
        AuxCanvas.enabled = false;

        MainCoinLabel.text = UnityEngine.PlayerPrefs.GetInt("coins").ToString();
    }




    //this is for the turtles
    public void SelectCharacter(int index)
    {
        // The index must be below Top1Hat. A hat index here would pick a hat name.
        selectedItemId = Enum.GetName(typeof(PurchasableItems), index);

        //remove the hat so no conflicts, unless the turtle is only previewed
        if (isItemUnlocked(selectedItemId))
            PlayerPrefs.SetInt("SelectedHat", -1);

        //update the price if it needs to be purchased
        if (!isItemUnlocked(selectedItemId))
        {
            enablePurchaseButton();
            PriceTagText.text = getPrice(selectedItemId).ToString();
        }

        //otherwise, it's unlocked
        else
        {
            // Only an unlocked turtle becomes the active one and changes the theme. A locked one
            // is only previewed.
            selectedTurtle = index;

            //0,1
            if (index <= 1)
            {
                GameObject.FindGameObjectWithTag("themeControl").GetComponent("ThemeControl").SendMessage("setDay");
            }
            //2,3
            else if (index >= 2 && index <= 3)
            {	
                GameObject.FindGameObjectWithTag("themeControl").GetComponent("ThemeControl").SendMessage("setNight");

            }
            //4,5,6
            else if (index >= 4 && index <= 6)
            {

                GameObject.FindGameObjectWithTag("themeControl").GetComponent("ThemeControl").SendMessage("setCandy");

            }
            else
            {

                GameObject.FindGameObjectWithTag("themeControl").GetComponent("ThemeControl").SendMessage("setDungeon");

            }
			
			GameObject.FindGameObjectWithTag("themeControl").GetComponent("ThemeControl").SendMessage("UILight");
            disablePurchaseButton();

            //store selection
            UnityEngine.PlayerPrefs.SetInt("SelectedTurtle", index);
        }

        //first, it close the purchase window
        closePurchaseWindow();

        //second, remove the old hats
        foreach (var head in TurtleHeadsShop)
        {
            foreach (Transform childTransform in head.transform)
            {
                if (childTransform.gameObject.tag == "hat")
                {
                    Destroy(childTransform.gameObject);
                }
            }
        }

        foreach (var head in TurtleHeadsPlay)
        {
            foreach (Transform childTransform in head.transform)
            {
                if (childTransform.gameObject.tag == "hat" && isItemUnlocked(selectedItemId))
                {
                    Destroy(childTransform.gameObject);
                }
            }
        }


        //then, it removes the top turtles
        for (int i = 0; i < TopTurtleArray.Length; i++)
        {
            // The top preview always follows the index. The in-play turtle only switches when the
            // item is unlocked, so a locked preview leaves the playable turtle as it was.
            if (index != i)
            {
                TopTurtleArray[i].SetActive(false);
                if (isItemUnlocked(selectedItemId))
                {
                    TurtlesInPlayArray[i].SetActive(false);
                }
            }
            else
            {
                TopTurtleArray[i].SetActive(true);
                if (isItemUnlocked(selectedItemId))
                {
                    TurtlesInPlayArray[i].SetActive(true);
                }
            }
        }


    }



    //this is for the hats
    public void ApplyHat(int index)
    {
        Debug.Log("Apply Hat called");

        // A locked hat is only previewed, so the hat worn now goes back on the play heads.
        int wornHat = PlayerPrefs.GetInt("SelectedHat", -1);

        //first, destroys other hats and spawn the selected character with no hats
        SelectCharacter(selectedTurtle);


        //then, selects new hat id
        selectedItemId = Enum.GetName(typeof(PurchasableItems), index + (int)PurchasableItems.Top1Hat);
        Debug.Log("selectedItemId: " + selectedItemId);

        //update the price if it needs to be purchased
        if (!isItemUnlocked(selectedItemId))
        {
            enablePurchaseButton();
            PriceTagText.text = getPrice(selectedItemId).ToString();
        }



        //then, it close the purchase window
        closePurchaseWindow();

        //then, load in the proper two hats
        GameObject selectedHatPrefab = HatPrefabs[index];

        // The hat goes on shop heads even when it is locked, as a preview. Play heads only get it
        // once it is unlocked.
        foreach (var head in TurtleHeadsShop)
        {
            foreach (Transform childTransform in head.transform)
            {
                if (childTransform.gameObject.tag == "hat")
                {
                    Destroy(childTransform.gameObject);
                }
            }

			positionHat(selectedHatPrefab, head);
        }

        //then, position the proper hats if the hat is already unlocked
        if (isItemUnlocked(selectedItemId))
        {
            foreach (var actualHead in TurtleHeadsPlay)
            {
				positionHat(selectedHatPrefab, actualHead);
            }
					
				//store the hat
				UnityEngine.PlayerPrefs.SetInt("SelectedHat", index);
        }
        else if (wornHat != -1)
        {
            foreach (var actualHead in TurtleHeadsPlay)
            {
				positionHat(HatPrefabs[wornHat], actualHead);
            }
            UnityEngine.PlayerPrefs.SetInt("SelectedHat", wornHat);
        }
    }






    //this will bring forward the purchase window in the center of the screen
    public void PurchaseButtonSelected()
    {
        string turtleString = "Turtle";
        string hatString = "Hat";
		string displayPrice = getPrice (selectedItemId).ToString ();

        // The item kind is read from the name's suffix. If a name contained neither word, the last
        // text would stay.
        if (selectedItemId.Contains(turtleString))
        {
			PurchaseText.text = "buy turtle\n for " + displayPrice;
        }
        else if (selectedItemId.Contains(hatString))
        {
			PurchaseText.text = "buy hat\n for " + displayPrice;
		}

        openPurchaseWindow();
    }

    //Checkbox button in center of the screen, upon selection, the product is purchased
    public void CheckBoxSelected()
    {
        //unlocks item
        purchaseItem(selectedItemId);
        // This result is unused, but Enum.Parse still throws if selectedItemId is not a
        // PurchasableItems name.
        int index = (int)(PurchasableItems)Enum.Parse(typeof(PurchasableItems), selectedItemId);

        Debug.Log("Selected Item Id checkbox selected: " + selectedItemId);
        closePurchaseWindow();
        disablePurchaseButton();
    }



    public void CloseButtonPressed()
    {
        closePurchaseWindow();
    }


    public void CloseNotEnoughCoinsPopUp()
    {
        NotEnoughCoinsPopUp.gameObject.SetActive(false);

        // This drops any locked preview and returns to the last unlocked turtle, with its hat.
        int wornHat = PlayerPrefs.GetInt("SelectedHat", -1);
        SelectCharacter(selectedTurtle);
        if (wornHat != -1)
            ApplyHat(wornHat);
    }




    //Unlocks the item with coins, or shows the not enough coins popup
    private void purchaseItem(string id)
    {
        // Coins are shared through PlayerPrefs "coins" with TimerController and the main label.
        int coins = UnityEngine.PlayerPrefs.GetInt("coins");

        if (coins >= shopItems[id])
        {
            //update UI and database of the purchase
            coins -= shopItems[id];
            UnityEngine.PlayerPrefs.SetInt("coins", coins);

            // This persists the unlock under the item's own name, the same key initializeShop
            // reads.
            UnityEngine.PlayerPrefs.SetInt(id, 1);

 
            unlockedItems[id] = true;
            CoinLabel.text = coins.ToString();

            MainCoinLabel.text = coins.ToString();

            int index = (int)(PurchasableItems)Enum.Parse(typeof(PurchasableItems), selectedItemId);

            //refresh the current item selection
            if (index < (int)PurchasableItems.Top1Hat)
            {
                selectedTurtle = index;
                SelectCharacter(index);
                lightenUnlockedItem(index);
            }
            else
            {
                SelectCharacter(selectedTurtle);
                ApplyHat(index - (int)PurchasableItems.Top1Hat);
                lightenUnlockedItem(index);
            }


        }
        else
        {
            // No coins are spent and nothing is unlocked.
            NotEnoughCoinsPopUp.gameObject.SetActive(true);
        }


    }




    //////////////////////LOGIC///////////////////////////////////
    private int getPrice(string id)
    {
        return shopItems[id];
    }

    private bool isItemUnlocked(string id)
    {
        return unlockedItems[id];
    }


    private void lightenUnlockedItem(int index)
    {
        Color lightenedColor = new Color(1f, 1f, 1f, 1f);

		Renderer renderer;

		// Hat indices are shifted down by Top1Hat to index the Hats array.
		if (index < (int)PurchasableItems.Top1Hat)
			renderer = TurtlesOnButtonsArray [index].GetComponentInChildren<Renderer> ();
		else {
			index = index - (int)PurchasableItems.Top1Hat;
			renderer = Hats [index].GetComponentInChildren<Renderer> ();
		}

		renderer.material.color = lightenedColor;
    }

    private void darkenLockedItems()
    {
        Color darkenColor = new Color(0.3f, 0.3f, 0.3f, 1f);

        for (int i = 0; i < TurtlesOnButtonsArray.Length; i++)
        {
            var key = Enum.GetName(typeof(PurchasableItems), i);
            if (!isItemUnlocked(key))
            {
                Renderer renderer = TurtlesOnButtonsArray[i].GetComponentInChildren<Renderer>();
                renderer.material.color = darkenColor;
            }
        }

        for (int i = 0; i < Hats.Length; i++)
        {
            // TurtleType.Count is used as the hat offset here, whereas the rest of the code uses
            // Top1Hat. Both equal 10.
            var key = Enum.GetName(typeof(PurchasableItems), i + (int)TurtleType.Count);

            Debug.Log("Hat: " + key);
            if (!isItemUnlocked(key))
            {
                Renderer renderer = Hats[i].GetComponentInChildren<Renderer>();
                renderer.material.color = darkenColor;
            }
        }
    }

	/// <summary>
	/// This copies the prefab's placement onto the new instance and its first child as local values
	/// under the head. The prefab must have at least one child, or GetChild(0) throws.
	/// </summary>
	private void positionHat(GameObject hatPrefab, GameObject head)
	{
		//First, the top and main hat has to be generated
		var hatInstance = Instantiate (hatPrefab);	
		
		
		
		//Set both heads as parents for a visual on each hat
		//Instantiate the turtle with the hat
		hatInstance.transform.parent = head.transform;
		
		//Set the Local position of the hat
		hatInstance.transform.localPosition = new Vector3 (hatPrefab.transform.position.x, hatPrefab.transform.position.y, hatPrefab.transform.position.z);
		
		//Set the Local Rotation of the hat
		hatInstance.transform.localRotation = Quaternion.Euler (hatPrefab.transform.localEulerAngles.x, hatPrefab.transform.localEulerAngles.y, hatPrefab.transform.localEulerAngles.z);
		
		
		//Set the Local Scale of the hat
		hatInstance.transform.localScale = new Vector3 (hatPrefab.transform.localScale.x, hatPrefab.transform.localScale.y, hatPrefab.transform.localScale.z);
		
		
		//Apply the same placement to the first child of the hat
		
		GameObject child0 = hatInstance.transform.GetChild(0).gameObject;
		GameObject prefabChild0 = hatPrefab.transform.GetChild(0).gameObject;           
		
		//Set the Local position of the hat's first child, as it sits under the prefab's root
		child0.transform.localPosition = new Vector3 (prefabChild0.transform.localPosition.x, prefabChild0.transform.localPosition.y, prefabChild0.transform.localPosition.z);
		
		//Set the Local Rotation of the hat
		child0.transform.localRotation = Quaternion.Euler (prefabChild0.transform.localEulerAngles.x, prefabChild0.transform.localEulerAngles.y, prefabChild0.transform.localEulerAngles.z);
		
		
		//Set the Local Scale of the hat
		child0.transform.localScale = new Vector3 (prefabChild0.transform.localScale.x, prefabChild0.transform.localScale.y, prefabChild0.transform.localScale.z);
	}

    private void closePurchaseWindow()
    {
        //closes the purchase window

        //button to close the window
        CloseButton.gameObject.SetActive(false);

        //accept the purchase button
        CheckButton.gameObject.SetActive(false);

        //disable the puchase popup window
        PurchasePopUp.enabled = false;

        //diables the coin animation
        CoinIcon.enabled = false;

        //the text provided
        PurchaseText.enabled = false;
    }

    //open purchase window is exactly in the opposite order of close purchase window
    private void openPurchaseWindow()
    {

        CloseButton.gameObject.SetActive(true);
        CheckButton.gameObject.SetActive(true);

        PurchasePopUp.enabled = true;
        CoinIcon.enabled = true;

        PurchaseText.enabled = true;
    }

    /// <summary>
    /// This shows the play button and hides the lock, purchase and price controls.
    /// enablePurchaseButton does the reverse.
    /// </summary>
    private void disablePurchaseButton()
    {
        PurchaseButton.gameObject.SetActive(false);
        PriceTag.enabled = false;
        PriceTagText.enabled = false;

        LockedButton.gameObject.SetActive(false);
        PlayCharacterButton.gameObject.SetActive(true);
    }


    private void enablePurchaseButton()
    {
        PlayCharacterButton.gameObject.SetActive(false);
        LockedButton.gameObject.SetActive(true);
        PurchaseButton.gameObject.SetActive(true);
        PriceTag.enabled = true;
        PriceTagText.enabled = true;
    }
}
