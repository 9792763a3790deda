using UnityEngine;

/// <summary>
/// Holds the menu's selection and its dialogues, opens each mode's level list and answers the
/// purchase dialogue for SelectedObj.
/// </summary>
public class SelectionMenu : MonoBehaviour
{
	public MainMenuGarage mmGarage;

	public GameObject SelectedObj;
	public GameObject SelectedObjContent;

	public GameObject PurchaseDialogue;
	public GameObject InsufficentDialogue;

	public GameObject BoatLevels;
	public GameObject AirBalloonLevels;
	public GameObject BurjKhalifaLevels;
	public GameObject RobotLevels;

	public void BoatModeLevels()
	{
		BoatLevels.SetActive(true);
	}

	public void AirBalloonModeLevels()
	{
		AirBalloonLevels.SetActive(true);
	}

	public void BurjKhalifaModeLevels()
	{
		BurjKhalifaLevels.SetActive(true);
	}

	public void RobotModeLevels()
	{
		RobotLevels.SetActive(true);
	}

	/// <summary>
	/// Pays the selected object's price from TotalCoins and unlocks it for good.
	/// </summary>
	public void PurchaseYes()
	{
		LockController lockController = SelectedObj.GetComponent<LockController>();
		PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") - lockController.price);
		lockController.Unlock();
		PurchaseDialogue.SetActive(false);
		SelectedObjContent.GetComponent<ContentHandler>().RefreshAfterPurchase(SelectedObj);
	}

	public void PurchaseNo()
	{
		PurchaseDialogue.SetActive(false);
		SelectedObjContent.GetComponent<ContentHandler>().RefreshIgnorePurchase();
	}
}
