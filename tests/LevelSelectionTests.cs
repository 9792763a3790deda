/*
 * Checks the level-selection scene: choosing a mode either opens its list of twelve level buttons
 * or, when the mode is locked, a purchase or insufficient-coins dialogue; buying spends coins and
 * unlocks the mode for good; and each list enables as many buttons as its saved unlock count.
 * Lists names the level lists in mode order, so mode m opens Lists[m], and OpenLists reports which
 * of them are active. Unlock state is seeded through PlayerPrefs keys before the scene loads.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectionTests : GameTest
{
	static readonly string[] Lists = { "BoatLevels", "AirBalloonLevels", "BurjKhalifaLevels", "RobotLevels", "FunLevels" };

	static string[] OpenLists() => Lists.Where(Active).ToArray();

	[Fact]
	public void ModesOpenTheirLevelsWhenUnlockedAndADialogueWhenLocked()
	{
		Run("load LevelSelection", "click Modes ModesInit 0");
		// Default -1 tells an unset mode apart from a saved 0.
		Assert.Equal(0, PlayerPrefs.GetInt("SelectedModeNum", -1));
		Assert.Equal(new[] { "BoatLevels" }, OpenLists());
		Run("click Modes ModesSelect 2");
		// With no coins, choosing locked mode 2 offers no purchase, only the insufficient-coins
		// dialogue.
		Assert.True(Active("InsufficientDialogue"));
		Assert.False(Active("PurchaseDialogue"));
		PlayerPrefs.SetInt("TotalCoins", 2);
		Run("click Modes ModesInit 1");
		Assert.True(Active("PurchaseDialogue"));
		// Two coins are enough to be offered mode 1, but choosing a locked mode must not change
		// the saved mode.
		Assert.Equal(0, PlayerPrefs.GetInt("SelectedModeNum", -1));
	}

	[Fact]
	public void EachUnlockedModeOpensItsOwnListAndModeFourOnlySaves()
	{
		Enumerable.Range(1, 4).ToList().ForEach(m => PlayerPrefs.SetInt("Mode" + m + "Unlocked", 1));
		for (int mode = 1; mode <= 4; mode++)
		{
			Run("load LevelSelection", "click Modes ModesInit " + mode);
			Assert.Equal(mode, PlayerPrefs.GetInt("SelectedModeNum"));
			// Mode 4 is saved like the others but opens no list, not even FunLevels.
			Assert.Equal(mode < 4 ? new[] { Lists[mode] } : new string[0], OpenLists());
		}
		Run("load LevelSelection", "click Modes ModesSelect 1");
		// ModesSelect on an unlocked mode opens nothing and shows no dialogue, unlike ModesInit.
		Assert.Empty(OpenLists());
		Assert.False(Active("PurchaseDialogue") || Active("InsufficientDialogue"));
	}

	[Fact]
	public void BuyingAModeTakesItsPriceAndKeepsItUnlocked()
	{
		PlayerPrefs.SetInt("TotalCoins", 5);
		Run("load LevelSelection", "click Modes ModesInit 2");
		Assert.Contains("Modes InitContent", Run("click SelectionMenu PurchaseYes"));
		// Mode 2 costs 4 coins, so 5 leaves 1.
		Assert.Equal(1, PlayerPrefs.GetInt("TotalCoins"));
		Assert.False(Active("PurchaseDialogue"));
		Run("load LevelSelection", "click Modes ModesInit 2");
		// A fresh load opens mode 2 straight away, so the purchase was saved.
		Assert.Equal(new[] { "BurjKhalifaLevels" }, OpenLists());

		PlayerPrefs.SetInt("TotalCoins", 9);
		Run("click Modes ModesInit 3");
		Assert.Contains("Modes InitContent", Run("click SelectionMenu PurchaseNo"));
		Assert.False(Active("PurchaseDialogue"));
		Assert.True(Get<LockController>("Mode3").isLock);
		// Declining leaves mode 3 locked and the coins untouched.
		Assert.Equal(9, PlayerPrefs.GetInt("TotalCoins"));
	}

	[Fact]
	public void EachModeUnlocksAsManyLevelsAsItsSavedCount()
	{
		string[] keys = { MODE_PREF_STRINGS.UNLOCKED_TRAIN_MODE_LEVELS_COUNT, MODE_PREF_STRINGS.UNLOCKED_TIME_MODE_LEVELS_COUNT, MODE_PREF_STRINGS.UNLOCKED_HARD_MODE_LEVELS_COUNT, MODE_PREF_STRINGS.UNLOCKED_SUPER_HARD_MODE_LEVELS_COUNT };
		for (int m = 0; m < 4; m++)
		{
			PlayerPrefs.SetInt(keys[m], m + 2);
		}
		Run("load LevelSelection");
		for (int m = 0; m < 5; m++)
		{
			// Counts of 2, 3, 4 and 5 are saved for modes 0 to 3; the fun list uses its unset
			// default of 1.
			int count = m < 4 ? m + 2 : 1;
			// Each list must have exactly twelve buttons, and only the first count of them may be
			// pressed.
			Assert.Equal(Enumerable.Range(0, 12).Select(i => i < count), Obj(Lists[m]).transform.Cast<Transform>().Select(t => t.GetComponent<Button>().interactable));
		}
	}

	[Fact]
	public void AnUnlockedLevelButtonPlaysItsLevelAndALockedOneCantBePressed()
	{
		PlayerPrefs.SetInt("Mode2Unlocked", 1);
		PlayerPrefs.SetInt(MODE_PREF_STRINGS.UNLOCKED_HARD_MODE_LEVELS_COUNT, 4);
		Run("load LevelSelection", "click Modes ModesInit 2");
		Assert.Contains("can't be pressed", Run("click BurjKhalifaLevel5 PlayLevel"));
		Assert.Equal("LevelSelection", Engine.LoadedScene);
		Run("click BurjKhalifaLevel4 PlayLevel");
		// Level buttons are numbered from 1 within a band starting at 24, so BurjKhalifaLevel4
		// selects 24 + 4 − 1 = 27.
		Assert.Equal(("GamePlay", 27), (Engine.LoadedScene, PlayerPrefs.GetInt("SelectedLevel")));
	}

	[Fact]
	public void LevelSelectHidesItsLevelsAndDashboard()
	{
		Run("load LevelSelection");
		Assert.False(Active("Levels") || Active("DashBoard"));
	}
}
