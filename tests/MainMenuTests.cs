/*
 * Checks the main menu: when the rate-us dialogue appears, which scene and ad each button asks
 * for, the name flow that saves the player's name and writes it onto every number plate, the
 * garage panel and the free-cash screen. Ads and links are checked through what the commands
 * print, scenes through Engine.LoadedScene, and saved values through PlayerPrefs. Each test starts
 * with MainMenuDisplayCount at 0, which the rate-us test relies on.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : GameTest
{
	[Fact]
	public void RateUsShowsOnTheSecondShowingThenWhereTheCountIsAMultipleOfThree()
	{
		bool[] shown = Enumerable.Range(0, 7).Select(i => { Run("load MainMenu"); return Active("RateUsDialogue"); }).ToArray();
		// Counting loads from 0, the dialogue shows at 1, 3 and 6: the second showing, then
		// nonzero multiples of three.
		Assert.Equal(new[] { false, true, false, true, false, false, true }, shown);
		Run("click Menu CloseRateUs");
		Assert.False(Active("RateUsDialogue"));
	}

	[Fact]
	public void MenuButtonsAskForTheStartAdAndLoadTheirScenes()
	{
		Run("load MainMenu");
		Assert.Contains("asked to show the start ad", Run("click Menu StartButtonPressed"));
		Assert.Equal("LevelSelection", Engine.LoadedScene);
		Run("load MainMenu", "click Menu StoreButtonPressed");
		// Leaving for Store or ProductPurchase saves MainMenu as the scene to go back to.
		Assert.Equal(("Store", "MainMenu"), (Engine.LoadedScene, PlayerPrefs.GetString("StoreBackScene")));
		Run("load MainMenu", "click Menu ProductsPurchaseButtonPressed");
		Assert.Equal(("ProductPurchase", "MainMenu"), (Engine.LoadedScene, PlayerPrefs.GetString("ProductBackScene")));
	}

	[Fact]
	public void LinksAndAdsReachTheAdService()
	{
		string[] buttons = { "MoreAppsButtonClick", "RateUsButtonClick", "PrivacyPolicyButtonPress", "MoreAppsCBButtonClick", "FBButtonClick", "TwitterButtonClick", "GPlusButtonClick", "ShowGameCompleteAd" };
		Run("load MainMenu");
		// Each button is clicked once, in the same order as the phrases below.
		string said = Run(buttons.Select(b => "click Menu " + b).Append("click Menu openLink https://example.org/app").ToArray());
		foreach (string asked in new[] { "more apps", "the rate-us page", "the privacy policy", "CB more apps", "Facebook", "Twitter", "G+", "the game-complete ad" })
		{
			// The trailing newline makes each phrase end its line, so a longer message can't pass
			// for it.
			Assert.Contains("asked to show " + asked + "\n", said);
		}
		Assert.Contains("OpenURL https://example.org/app", said);
	}

	[Fact]
	public void PlayerNameIsSavedGreetedAndWrittenOnEveryPlate()
	{
		string[] plates = { "Car0PlateFront", "Car0PlateBack", "Car1PlateFront", "Car1PlateBack" };
		Run("load MainMenu");
		// A first visit saves the default name GUEST and shows the name field.
		Assert.Equal("GUEST", PlayerPrefs.GetString("UserName"));
		Assert.True(Active("NameField"));
		// Everything after the field name is typed, spaces included.
		Run("type InputText Ann Lee", "click Guest NameController");
		Assert.Equal(("Ann Lee", "Ann Lee"), (PlayerPrefs.GetString("UserName"), Get<Text>("HelloName").text));
		Assert.False(Active("DropBar"));
		Assert.All(plates, p => Assert.Equal("Ann Lee", Get<TextMesh>(p).text));
		Run("load MainMenu");
		// Once a name is saved, the field stays hidden on later loads.
		Assert.False(Active("NameField"));
		Assert.True(Get<Text>("HelloName").enabled);
		Assert.Equal("Ann Lee", Get<Text>("HelloName").text);
		Assert.All(plates, p => Assert.Equal("Ann Lee", Get<TextMesh>(p).text));
		Run("type InputText", "click Guest NameController");
		// Submitting an empty field goes back to GUEST, on the plates as well.
		Assert.Equal(("GUEST", "GUEST"), (PlayerPrefs.GetString("UserName"), Get<TextMesh>("Car1PlateBack").text));
	}

	[Fact]
	public void GarageOpensTheCarPanelWithItsButtonOffAndBlack()
	{
		Run("load MainMenu");
		Assert.True(Active("CarSelectPanel"));
		// On load the car button is already off and black, with its panel open.
		Assert.False(Get<Button>("CarSelectButton").interactable);
		Assert.Equal(Color.black, Get<Image>("CarSelectButton").color);
		Assert.False(Active("BlackOut"));
		Run("click Garage CarSelectClick");
		Assert.True(Active("BlackOut"));
		// Clicking it turns on BlackOut and leaves the button black.
		Assert.Equal(Color.black, Get<Image>("CarSelectButton").color);
	}

	[Fact]
	public void FreeCashShowsTheCoinsAndAsksForARewardedAd()
	{
		PlayerPrefs.SetInt("TotalCoins", 42);
		Run("load MainMenu");
		// The coin count is shown on the free-cash screen, alongside the request for a rewarded
		// ad.
		Assert.Contains("asked to show a rewarded ad", Run("click FreeCash check"));
		Assert.Equal("42", Get<Text>("FreeCashText").text);
	}
}
