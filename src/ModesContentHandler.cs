/*
 * Handles taps on mode entries, which are this object's children picked by index. ModesSelect and
 * ModesInit both record the tapped entry and its parent in sMenu. If the entry's LockController is
 * locked, they open the purchase dialogue when the saved coins cover the price, or the
 * insufficient-coins dialogue otherwise. Only LockCheck continues for an unlocked mode: it saves
 * SelectedModeNum and asks sMenu to open that mode's level list.
 */
using UnityEngine.UI;
using UnityEngine;

public class ModesContentHandler : ContentHandler 
{
	public SelectionMenu sMenu;

	public RectTransform T;



	void Start ()
	{
		InitContent ();
	}

	/// <summary>
	/// Only caches this RectTransform in T; both refresh overrides simply rerun it.
	/// </summary>
	public override void InitContent()
	{
        Debug.Log("Modes InitContent ");
        T = GetComponent<RectTransform>();


	}

	public void ModesSelect(int oNum)
	{
        ModesLockController (transform.GetChild (oNum).gameObject, oNum);
	}

	private void ModesLockController(GameObject mode, int oNum)
	{
        // The selection is recorded even when the entry is unlocked and no dialogue opens.
        sMenu.SelectedObj = mode;
        sMenu.SelectedObjContent = mode.transform.parent.gameObject;
        int TotalCoins = PlayerPrefs.GetInt("TotalCoins");
        if(mode.GetComponent<LockController>().isLock)
		{
			// The check is inclusive: 100 coins can buy a mode priced at 100.
			if (TotalCoins >= mode.GetComponent<LockController>().price)
			{
				sMenu.PurchaseDialogue.SetActive(true);
                Debug.Log("my oNum is " + mode);
                
			}
			else
			{
				sMenu.InsufficentDialogue.SetActive(true);
			}
		}
	}

	// These two are to refresh your selection menu after purchases and whatnot
	public override void RefreshAfterPurchase(GameObject o)
	{
        InitContent ();
    }
	
	public override void RefreshIgnorePurchase()
	{
		InitContent();
    }



    public void ModesInit(int num)
    {
        LockCheck(transform.GetChild(num).gameObject, num);
        Debug.Log("Lets check the Lock First.");



    }



    public void LockCheck(GameObject mode, int modeNum)
    {
        Debug.Log("In LockCheck");
        Debug.Log("SelectedObj is " + sMenu.SelectedObj);
        sMenu.SelectedObj = mode;
        sMenu.SelectedObjContent = mode.transform.parent.gameObject;
        int TotalCoins = PlayerPrefs.GetInt("TotalCoins");
        if (mode.GetComponent<LockController>().isLock)
        {
            Debug.Log("Till Now Its Workiiiiiiiiing.");
            if (TotalCoins >= mode.GetComponent<LockController>().price)
            {
                sMenu.PurchaseDialogue.SetActive(true);
            }
            else
            {
                sMenu.InsufficentDialogue.SetActive(true);
            }
        }
        else
        {
            Debug.Log("Till Now Its Working.");
            // The number is saved before any level list opens; 0 to 3 map to the four lists, and
            // any other number is saved but opens none.
            PlayerPrefs.SetInt("SelectedModeNum", modeNum);
            if (modeNum == 0)
            {

                sMenu.BoatModeLevels();
                Debug.Log("BoatModeLevels are Open.");
            }
            else if (modeNum == 1)
            {

                sMenu.AirBalloonModeLevels();
                Debug.Log("AirBalloonModeLevels are Open.");

            }
            else if (modeNum == 2)
            {

                sMenu.BurjKhalifaModeLevels();
                Debug.Log("BurjKhalifaModeLevels are Open.");
            }

            else if (modeNum == 3)
            {

                sMenu.RobotModeLevels();
                Debug.Log("RobotModeLevels are Open.");
            }

        }
    }

  
}
