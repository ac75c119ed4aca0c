/*
 * Runs the garage screen, where the player pages through five cars, buys locked ones with coins
 * and picks one to drive. Start reads the selected car, the coin total and the ownership flags
 * from PlayerPrefs. The immediate-mode GUI then shows only the selected car model, with its speed
 * and strength labels. Previous and Next change carSelection, then call HideCars to deactivate all
 * five models and updateText to refresh the prompts; the next OnGUI call turns the new selection
 * back on. The use button buys the car if needed, saves coins and ownership, and loads scene 0
 * once the selected car is owned.
 */
using UnityEngine;

public class garageButtons : MonoBehaviour
{
	public GUIStyle menuStyle;

	/// <summary>
	/// Scene objects looked up by name in Start, which replaces any values set in the inspector;
	/// the car numbered by carSelection is the one left active.
	/// </summary>
	public GameObject car1;
	public GameObject car2;
	public GameObject car3;
	public GameObject car4;
	public GameObject car5;
	public int carSelection;

	public int totalCoins;
	public GUIText coinText;

	public GUIText purchaseText;
	/// <summary>
	/// Ownership flags: 1 means bought and 0 means locked. Car 1 has no flag and is always usable.
	/// </summary>
	public int carTwoOwned;
	public int carThreeOwned;
	public int carFourOwned;
	public int carFiveOwned;
	/// <summary>
	/// Label for the use button, set by updateText to "Buy Car" or "Use Car".
	/// </summary>
	public object useText;

	public GUIText speedText;
	public GUIText strengthText;

	/// <summary>
	/// Screen measurements filled once by calculateSizes and used to place coinText.
	/// </summary>
	public int totalWidth;
	public int totalHeight;
	public int tenthWidth;
	public int tenthHeight;
	public int zeroWidth;
	public int zeroHeight;

	void Start () 
	{
		calculateSizes ();
		coinText.pixelOffset = new Vector2(totalHeight - (totalHeight / 5), totalWidth / 7);
		coinText.material.color = Color.black;

		carSelection = 1;
		carSelection = PlayerPrefs.GetInt("Current Car");
		totalCoins = PlayerPrefs.GetInt("Total Coins");
		car1 = GameObject.Find("Car1");
		car2 = GameObject.Find("Car2");
		car3 = GameObject.Find("Car3");
		car4 = GameObject.Find("Car4");
		car5 = GameObject.Find("Car5");

		// All models are hidden first so that the branch below leaves only the saved car visible.
		HideCars ();

		if (carSelection == 1)
		{
			car1.SetActive (true);
			speedText.text = "Speed: 1";
			strengthText.text = "Strength: 1";
		} 
		else if (carSelection == 2)
		{
			car2.SetActive (true);
			speedText.text = "Speed: 2";
			strengthText.text = "Strength: 1";
		} 
		else if (carSelection == 3) 
		{
			car3.SetActive (true);
			speedText.text = "Speed: 1";
			strengthText.text = "Strength: 2";
		} 
		else if (carSelection == 4) 
		{
			car4.SetActive (true);
			speedText.text = "Speed: 3";
			strengthText.text = "Strength: 2";
		}
		else if (carSelection == 5) 
		{
			car5.SetActive (true);
			speedText.text = "Speed: 2";
			strengthText.text = "Strength: 3";
		}

		carTwoOwned = PlayerPrefs.GetInt ("Car Two Owned");
		carThreeOwned = PlayerPrefs.GetInt ("Car Three Owned");
		carFourOwned = PlayerPrefs.GetInt ("Car Four Owned");
		carFiveOwned = PlayerPrefs.GetInt ("Car Five Owned");

		// Writes back the values just read, so any key that was missing ends up stored as 0.
		PlayerPrefs.SetInt ("Car Two Owned", carTwoOwned);
		PlayerPrefs.SetInt ("Car Three Owned", carThreeOwned);
		PlayerPrefs.SetInt ("Car Four Owned", carFourOwned);
		PlayerPrefs.SetInt ("Car Five Owned", carFiveOwned);

		updateText ();
	}
	
	void Update () 
	{
		
	}

	void OnGUI()
	{
		// Runs on every GUI event. After HideCars deactivates everything, this branch is what
		// brings the newly selected car back on screen.
		if (carSelection == 1)
		{
			car1.SetActive (true);
			speedText.text = "Speed: 1";
			strengthText.text = "Strength: 1";
		} 
		else if (carSelection == 2)
		{
			car2.SetActive (true);
			speedText.text = "Speed: 2";
			strengthText.text = "Strength: 1";
		} 
		else if (carSelection == 3) 
		{
			car3.SetActive (true);
			speedText.text = "Speed: 1";
			strengthText.text = "Strength: 2";
		} 
		else if (carSelection == 4) 
		{
			car4.SetActive (true);
			speedText.text = "Speed: 3";
			strengthText.text = "Strength: 2";
		}
		else if (carSelection == 5) 
		{
			car5.SetActive (true);
			speedText.text = "Speed: 2";
			strengthText.text = "Strength: 3";
		}

		// On an 800x600 screen each box is 200x150: Previous sits at (0, 450), Next at (600, 450)
		// and the use button at (0, 0).
		int middleScreenWidth = Screen.width / 4;
		int middleScreenHeight = Screen.height / 2;
		int boxWidth = Screen.width / 4;
		int boxHeight = Screen.height / 4;
		int y = Screen.height;
		int x = Screen.width;

		// On a 1920x1080 screen this puts the coin count at (768, 324).
		coinText.pixelOffset = new Vector2(zeroWidth + (tenthWidth * 4), zeroHeight + (tenthHeight * 3));
		coinText.text = totalCoins.ToString ();

		purchaseText.pixelOffset = new Vector2 (x - (x / 1), y - (y / 1));

		if (GUI.Button(new Rect(middleScreenWidth - boxWidth, middleScreenHeight + boxHeight, boxWidth, boxHeight), "Previous", menuStyle))
		{
			// Selection is kept within 1..5. Pressing at either end still hides and re-shows the
			// same car.
			if(carSelection > 1)
				carSelection--;
			HideCars();
			updateText();
		}

		if (GUI.Button(new Rect((boxWidth * 4) - boxWidth, middleScreenHeight + boxHeight, boxWidth,boxHeight), "Next", menuStyle))
		{
			if(carSelection < 5)
				carSelection++;
			HideCars();
			updateText();
		}

		if (GUI.Button(new Rect(middleScreenWidth - boxWidth, middleScreenHeight - (boxHeight * 2), boxWidth, boxHeight), "" + useText, menuStyle))
		{
			// Buys the selected car only if it is unowned and the coins cover its price (50, 100,
			// 250 or 500). For example, 120 coins on car 3 leaves 20 and marks the car owned.
			// Otherwise nothing changes.
			if(carSelection == 2 && carTwoOwned == 0 && totalCoins >= 50)
			{
				carTwoOwned = 1;
				totalCoins = totalCoins - 50;
			}
			else if(carSelection == 3 && carThreeOwned == 0 && totalCoins >= 100)
			{
				carThreeOwned = 1;
				totalCoins = totalCoins - 100;
			}
			else if(carSelection == 4 && carFourOwned == 0 && totalCoins >= 250)
			{
				carFourOwned = 1;
				totalCoins = totalCoins - 250;
			}
			else if(carSelection == 5 && carFiveOwned == 0 && totalCoins >= 500)
			{
				carFiveOwned = 1;
				totalCoins = totalCoins - 500;
			}

			UpdatePurchases();
			PlayerPrefs.SetInt ("Total Coins", totalCoins);
			// Saves the chosen car and loads scene 0 only for car 1 or an owned car, so a
			// successful purchase and the load happen in one press. A failed purchase leaves the
			// player in the garage.
			if(carSelection == 1)
			{
				purchaseText.text = "Loading";
				PlayerPrefs.SetInt("Current Car", carSelection);
				Application.LoadLevel(0);
			}
			else if(carSelection == 2 && carTwoOwned == 1)
			{
				purchaseText.text = "Loading";
				PlayerPrefs.SetInt("Current Car", carSelection);
				Application.LoadLevel(0);
			}
			else if(carSelection == 3 && carThreeOwned == 1)
			{
				purchaseText.text = "Loading";
				PlayerPrefs.SetInt("Current Car", carSelection);
				Application.LoadLevel(0);
			}
			else if(carSelection == 4 && carFourOwned == 1)
			{
				purchaseText.text = "Loading";
				PlayerPrefs.SetInt("Current Car", carSelection);
				Application.LoadLevel(0);
			}
			else if(carSelection == 5 && carFiveOwned == 1)
			{
				purchaseText.text = "Loading";
				PlayerPrefs.SetInt("Current Car", carSelection);
				Application.LoadLevel(0);
			}
		}
	}

	/// <summary>
	/// Deactivates all five models and relies on OnGUI to reactivate the selected one.
	/// </summary>
	public void HideCars()
	{
		car1.SetActive (false);
		car2.SetActive (false);
		car3.SetActive (false);
		car4.SetActive (false);
		car5.SetActive (false);
	}

	/// <summary>
	/// Saves the four ownership flags; the caller saves the coin total separately.
	/// </summary>
	public void UpdatePurchases()
	{
		PlayerPrefs.SetInt ("Car Two Owned", carTwoOwned);
		PlayerPrefs.SetInt ("Car Three Owned", carThreeOwned);
		PlayerPrefs.SetInt ("Car Four Owned", carFourOwned);
		PlayerPrefs.SetInt ("Car Five Owned", carFiveOwned);
	}

	/// <summary>
	/// Uses integer division, so a 1920x1080 screen gives tenths of 192 and 108. The zero values
	/// are always 0.
	/// </summary>
	public void calculateSizes()
	{
		totalHeight = Screen.height;
		totalWidth = Screen.width;
		tenthHeight = totalHeight / 10;
		tenthWidth = totalWidth / 10;
		zeroHeight = totalHeight - totalHeight;
		zeroWidth = totalWidth - totalWidth;
	}

	public void updateText()
	{
		// First pass: shows the price prompt for an unowned car. For an owned car none of these
		// branches match, so the old text stays until the next pass.
		if (carSelection == 1)
			purchaseText.text = "";
		else if (carSelection == 2 && carTwoOwned == 0)
			purchaseText.text = "Unlock for 50 Coins";
		else if (carSelection == 3 && carThreeOwned == 0)
			purchaseText.text = "Unlock for 100 Coins";
		else if (carSelection == 4 && carFourOwned == 0)
			purchaseText.text = "Unlock for 250 Coins";
		else if (carSelection == 5 && carFiveOwned == 0)
			purchaseText.text = "Unlock for 500 Coins";

		// Second pass: clears the prompt for car 1 and any owned car, replacing text left by the
		// first pass.
		if (carSelection == 1)
			purchaseText.text = "";
		else if (carSelection == 2 && carTwoOwned == 1)
			purchaseText.text = "";
		else if (carSelection == 3 && carThreeOwned == 1)
			purchaseText.text = "";
		else if (carSelection == 4 && carFourOwned == 1)
			purchaseText.text = "";
		else if (carSelection == 5 && carFiveOwned == 1)
			purchaseText.text = "";

		// Any case not matched here, including car 1 and every owned car, gets "Use Car".
		if (carSelection == 2 && carTwoOwned == 0)
			useText = "Buy Car";
		else if (carSelection == 3 && carThreeOwned == 0)
			useText = "Buy Car";
		else if (carSelection == 4 && carFourOwned == 0)
			useText = "Buy Car";
		else if (carSelection == 5 && carFiveOwned == 0)
			useText = "Buy Car";
		else
			useText = "Use Car";
	}
}
