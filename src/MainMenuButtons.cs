/*
 * Runs the main menu: on start it hides the rate-us dialog and reopens it on some visits, tracked
 * by a shared display counter. Its public methods pass ad and social actions to AdInitializer, or
 * save a return-scene name before loading another scene.
 */
using UnityEngine;
using UnityEngine.UI;


public class MainMenuButtons : MonoBehaviour {

	public GameObject RateusDialogue;

	void Start() {
		// If no dialog is assigned, it is looked up by name in the scene. If that also fails,
		// every later dialog call is skipped.
		if (RateusDialogue == null) {
			RateusDialogue = GameObject.Find ("RateUsDialogue");
		}
		CloseRateUs ();
		bool showRateUs = false;
		// The counter is read before it is incremented, so the dialog opens at counts 1, 3, 6, 9
		// and so on. The first display (count 0) never shows it, and neither does count 2.
		if (MASHApplication.MainMenuDisplayCount > 0) {
			if (MASHApplication.MainMenuDisplayCount == 1) {
				showRateUs = true;
			} else if (MASHApplication.MainMenuDisplayCount % 3 == 0) {
				showRateUs = true;
			}
		}
		if (showRateUs && RateusDialogue != null) {
			RateusDialogue.SetActive(true);
		}
		MASHApplication.MainMenuDisplayCount++;
	}
	
	public void ShowGameCompleteAd() {
		AdInitializer.ShowGameCompleteScreenAdd ();
	}

	public void StoreButtonPressed() {
		PlayerPrefs.SetString("StoreBackScene", "MainMenu");
		MASHApplication.LoadLevel("Store");
	}
	
	public void ProductsPurchaseButtonPressed() {
		PlayerPrefs.SetString("ProductBackScene", "MainMenu");
		MASHApplication.LoadLevel("ProductPurchase");
	}
	
	public void StartButtonPressed() {
		AdInitializer.ShowStartButtonPressAdd ();
		MASHApplication.LoadLevel("LevelSelection");
	}
	public void CloseRateUs (){
		if (RateusDialogue == null) {
			return;
		}
		RateusDialogue.SetActive (false);
	}
	
	public void MoreAppsButtonClick() {
		AdInitializer.MoreAppsButtonPress ();
	}
	public void RateUsButtonClick() {
		AdInitializer.RateUsButtonPress ();
	}
	public void PrivacyPolicyButtonPress() {
		AdInitializer.PrivacyPolicyButtonPress();
	}
    public void MoreAppsCBButtonClick()
    {
        AdInitializer.ShowCBMoreApps();
    }
	public void FBButtonClick() {
		AdInitializer.FBButtonClick();
	}
	public void TwitterButtonClick() {
		AdInitializer.TwitterButtonClick();
	}
	public void GPlusButtonClick() {
		AdInitializer.GPlusButtonClick ();
	}

	public void openLink(string st) {
		Application.OpenURL (st);
	}
	// Update is called once per frame
	void Update () {
	
	}

}
