/*
 * Toggles the garage's car-selection panel and its button. While the panel is shown the button is
 * non-interactable and black, and CarSelectClick also shows the BlackOut object.
 */
using UnityEngine.UI;
using UnityEngine;

public class MainMenuGarage : MonoBehaviour 
{
	public GameObject[] CarArr;
	public GameObject[] OldTyres;

	private int carNumber;

	public GameObject BlackOut;
	public GameObject CarSelectButton;

	public GameObject CarSelectController;

	public SelectionMenu sMenu;

	// Use this for initialization
	void Start()
	{
		ButtonsSetting(true,false,false);
		CarSelectButton.GetComponent<Image>().color = Color.black;
	}

	/// <summary>
	/// The button colour is reset to white here, so Start and CarSelectClick set black after
	/// calling this.
	/// </summary>
	void ButtonsSetting(bool isCar, bool isTyre, bool isColor)
	{
		CarSelectController.SetActive(isCar);
		CarSelectButton.GetComponent<Button>().interactable = !isCar;
		CarSelectButton.GetComponent<Image>().color = Color.white;
	}

	public void CarSelectClick()
	{
		BlackOut.SetActive(true);
		ButtonsSetting(true,false,false);
		CarSelectButton.GetComponent<Image>().color = Color.black;
	}

}
