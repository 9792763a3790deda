/*
 * Keeps the player's name in PlayerPrefs under UserName, defaulting to GUEST. It shows either the
 * name-entry field or a greeting, and copies the name onto the front and back plates of every
 * garage vehicle.
 */
using UnityEngine.UI;
using UnityEngine;

public class GuestController : MonoBehaviour 
{
	public Text InputText;
	public Text HelloNameText;
	public GameObject NameField;
	public GameObject barController;

	public SelectionMenu SelectionController;

	// Use this for initialization
	void Start() 
	{
		InitNameController();
	}

	void InitNameController()
	{
		Debug.Log("user name " + PlayerPrefs.GetString("UserName"));
		// GetString returns an empty string for a missing key, so a first run stores GUEST and
		// therefore shows the name field.
		if (PlayerPrefs.GetString("UserName") == string.Empty)
		{
			PlayerPrefs.SetString("UserName" , "GUEST");
		}
		if(PlayerPrefs.GetString("UserName") == "GUEST")
		{
			NameField.SetActive(true);
		}
		else
		{
			string UserName = PlayerPrefs.GetString("UserName");
			HelloNameText.enabled = true;
			HelloNameText.text = UserName;
		}
		NumberPlateUpdate();
	}

	public void NumberPlateUpdate()
	{
		string UserName = PlayerPrefs.GetString("UserName");
		// Every CarArr entry needs a VehicleController, otherwise GetComponent returns null and
		// the plate assignment throws.
		for (int i = 0; i < SelectionController.mmGarage.CarArr.Length; i++)
		{
			SelectionController.mmGarage.CarArr[i].GetComponent<VehicleController>().NumPlateTextFront.text = UserName;
			SelectionController.mmGarage.CarArr[i].GetComponent<VehicleController>().NumPlateTextBack.text = UserName;
		}
	}

	public void NameController()
	{
		HelloNameText.enabled = true;
		string UserName = "GUEST";
		// An empty entry saves GUEST, so the name field appears again on the next start.
		if (InputText.text == string.Empty)
		{
			HelloNameText.text = UserName;
			PlayerPrefs.SetString( "UserName" , UserName);
		}
		else
		{
			UserName = InputText.text;
			HelloNameText.text = UserName;
			PlayerPrefs.SetString( "UserName" , UserName);
		}
		barController.GetComponent<DropBarController>().BarInactive();
		NumberPlateUpdate();
	}
}
