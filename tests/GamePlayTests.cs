/*
 * Checks the GamePlay scene: what a level start turns on, the vehicle it spawns and paints, the
 * pause, fail and complete flows, unlock counting, the follow camera and the sounds. Play writes
 * the selected level and vehicle to PlayerPrefs before loading, and tests read the live controller
 * through gamePlayController.Instance, which a reload replaces. Levels come in four bands of
 * twelve, each with its own environment and skybox, and level 48 counts under fun mode. Several
 * tests call Play more than once; saves carry over between those calls and are cleared only when
 * the next test begins.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests : GameTest
{
	/// <summary>
	/// Listed in band order, so level / 12 picks the environment: level 26 gives 26 / 12 = 2,
	/// BurjKhalifaEnv.
	/// </summary>
	static readonly string[] Environments = { "BoatEnv", "AirBalloonEnv", "BurjKhalifaEnv", "RobotEnv" };

	static gamePlayController Game => gamePlayController.Instance;

	/// <summary>
	/// The prefs must be written before "load GamePlay", since the scene picks its level and
	/// vehicle from them while loading.
	/// </summary>
	static GameObject Play(int level, int vehicle = 0)
	{
		PlayerPrefs.SetInt("SelectedLevel", level);
		PlayerPrefs.SetInt("SelectedVehicleNum", vehicle);
		Run("load GamePlay");
		return Game.SelectedRickShaw;
	}

	/// <summary>
	/// An unset count reads as 1, so a fresh save counts one unlocked level.
	/// </summary>
	static int Unlocked(string key) => PlayerPrefs.GetInt(key, 1);

	[Fact]
	public void LevelStartTurnsOnItsLevelBandAndSpawnsTheVehicle()
	{
		PlayerPrefs.SetInt("TotalCoins", 7);
		GameObject vehicle = Play(26, 1);
		// Levels are stored from 0 but shown from 1, so index 26 reads "27".
		Assert.Equal(("7", "27"), (Get<Text>("Coins").text, Get<Text>("LevelNumber").text));
		// Exactly one of the 48 level objects may be active: the one for the selected index.
		Assert.Equal(new[] { 26 }, Enumerable.Range(0, 48).Where(i => Game.ProfessionalLevels[i].activeSelf));
		Assert.Equal(new[] { "BurjKhalifaEnv" }, Environments.Where(Active));
		Assert.Same(Game.BurjKhalifaSkyBox, RenderSettings.skybox);
		// The spawned vehicle is a copy of a prefab, named as Instantiate names clones.
		Assert.Equal("Vehicle1(Clone)", vehicle.name);
		Assert.True(vehicle.activeInHierarchy);
		Assert.Equal(Game.Levels[26].RickShawPosition.position.ToString(), vehicle.transform.position.ToString());
	}

	/// <summary>
	/// Checks both ends of every band, where an off-by-one in level / 12 would show.
	/// </summary>
	[Fact]
	public void EachBandOfTwelveLevelsHasItsOwnEnvironmentAndSkybox()
	{
		foreach (int level in new[] { 0, 11, 12, 23, 24, 35, 36, 47 })
		{
			Play(level);
			string environment = Environments[level / 12];
			Assert.Equal(new[] { environment }, Environments.Where(Active));
			// Skybox names follow environment names, so "BoatEnv" expects "BoatSkyBox".
			Assert.Equal(environment.Replace("Env", "SkyBox"), RenderSettings.skybox.name);
		}
	}

	[Fact]
	public void ObjectiveOkHidesTheHelpAndTurnsOnControlsAndCamera()
	{
		Play(0);
		Run("click GameController ObjectiveOkBtnClick");
		Assert.False(Active("Help"));
		Assert.True(Active("Controls") && Active("MainCamera"));
	}

	[Fact]
	public void CameraSwitchShowsTheVehiclesViewAndHidesTheHelpOnlyTheFirstTime()
	{
		GameObject vehicle = Play(0);
		Run("send GameController CameraSwitch");
		Assert.True(vehicle.transform.GetChild(10).gameObject.activeSelf);
		// The prefab's own child must stay off, proving the switch acted on the spawned copy.
		Assert.False(Game.RickShaws[0].transform.GetChild(10).gameObject.activeSelf);
		Assert.False(Active("Help"));
		// The second Play in the same test keeps what the first switch saved, so Help must now
		// stay visible.
		Play(0);
		Run("send GameController CameraSwitch");
		Assert.True(Active("Help"));
	}

	[Fact]
	public void PauseSlowsTimeResumeAndRestartSetItBack()
	{
		Play(0);
		Run("send GameController PausedClick");
		// Pause uses 0.0001 rather than 0, and the fail screens below use 0.000001.
		Assert.Equal(0.0001f, Time.timeScale);
		Run("send GameController ResumedClick");
		Assert.Equal(1f, Time.timeScale);
		gamePlayController before = Game;
		Run("send GameController PausedClick", "send GameController RestartClick");
		Assert.Equal(1f, Time.timeScale);
		// Restart must reload the scene, giving a new controller instance.
		Assert.NotSame(before, Game);
	}

	[Fact]
	public void FailingFreezesTimeShowsItsScreenAndAsksForTheFailAd()
	{
		foreach (var (message, screen) in new[] { ("GameOver", "GameOver"), ("OutOfFuel", null), ("TimesUp", "TimesUp") })
		{
			Play(0);
			// Time is reset before each message so the check below proves that message itself
			// froze time; OutOfFuel has no screen to check.
			Time.timeScale = 1f;
			Assert.Contains("asked to show the fail ad", Run("send GameController " + message));
			Assert.Equal(0.000001f, Time.timeScale);
			Assert.True(screen == null || Active(screen));
		}
	}

	[Fact]
	public void CompletingUnlocksTheNextLevelAddsACoinAndNextPlaysIt()
	{
		Play(0);
		Run("click GameController GameComplete");
		// Completing level 0 raises the train-mode count from its default 1 to 2.
		Assert.Equal(2, Unlocked(MODE_PREF_STRINGS.UNLOCKED_TRAIN_MODE_LEVELS_COUNT));
		Assert.Equal(1, PlayerPrefs.GetInt("TotalCoins"));
		Assert.True(Active("LevelComplete"));
		Run("click GameController NextClick");
		// SelectedLevel becomes 1, shown as "2".
		Assert.Equal(("1", "2"), (PlayerPrefs.GetInt("SelectedLevel").ToString(), Get<Text>("LevelNumber").text));
	}

	[Fact]
	public void OnlyTheHighestUnlockedLevelUnlocksMoreNeverPastTwelveAndOtherLevelsUseFunMode()
	{
		string time = MODE_PREF_STRINGS.UNLOCKED_TIME_MODE_LEVELS_COUNT, robot = MODE_PREF_STRINGS.UNLOCKED_SUPER_HARD_MODE_LEVELS_COUNT;
		// Only completing the highest unlocked level raises the count: with 3 saved in the band
		// starting at 12, level 13 is the second level and leaves 3, while level 14 (14 − 12 = 2,
		// the third) makes it 4; level 47 with 12 saved stays at 12, and level 48 counts under fun
		// mode, 1 to 2.
		foreach (var (key, saved, level, expected) in new[] { (time, 3, 13, 3), (time, 3, 14, 4), (robot, 12, 47, 12), (MODE_PREF_STRINGS.UNLOCKED_FUN_MODE_LEVELS_COUNT, 1, 48, 2) })
		{
			PlayerPrefs.SetInt(key, saved);
			Play(level);
			Run("click GameController GameComplete");
			Assert.Equal(expected, Unlocked(key));
		}
		// Each of the four completions adds a coin, even when no level unlocked.
		Assert.Equal(4, PlayerPrefs.GetInt("TotalCoins"));
	}

	[Fact]
	public void NextAfterABandsLastLevelGoesBackToItsFirst()
	{
		Play(23);
		Run("click GameController NextClick");
		// Level 23 is the last of the band 12 to 23, so Next wraps to 12.
		Assert.Equal(12, PlayerPrefs.GetInt("SelectedLevel"));
	}

	[Fact]
	public void VehicleButtonLoadsCarSelection()
	{
		Play(0);
		Run("click GameController VehicleBtnClick");
		Assert.Equal("CarSelection", Engine.LoadedScene);
	}

	[Fact]
	public void AfterASecondTheVehicleGetsItsSpinningTyresPaintAndPlates()
	{
		PlayerPrefs.SetString("UserName", "Ann");
		PlayerPrefs.SetInt("CarTyre1", 1);
		PlayerPrefs.SetInt("CarColor1", 4);
		// Tyre, colour and plate prefs are keyed by vehicle number, here 1; this path leads to the
		// object holding the four tyre mounts.
		Transform mounts = Play(0, 1).transform.GetChild(1).GetChild(0).GetChild(0);
		Run("wait 0.9");
		// Until a second has passed the mounts are still empty.
		Assert.Equal(0, mounts.GetChild(1).childCount);
		Run("wait 0.2");
		for (int i = 1; i <= 4; i++)
		{
			Transform tyre = mounts.GetChild(i).GetChild(0);
			// Mounts 2 and 4 spin with x = -1 and mounts 1 and 3 with x = 1, all at speed 1000.
			Assert.Equal(("Tyre1(Clone)", i % 2 == 0 ? -1f : 1f, 1000f), (tyre.name, tyre.GetComponent<TyreSpin>().x, tyre.GetComponent<TyreSpin>().speed));
			// The bike control must hold the very same tyre objects, in mount order.
			Assert.Same(tyre, Game.SelectedRickShaw.GetComponent<playerBIKEControl>().wheelObjs[i - 1]);
			Quaternion turned = tyre.localRotation;
			Run("wait 0.02");
			Assert.NotEqual(turned, tyre.localRotation);
		}
		// Colour index 4 is red, as in the table below.
		Assert.Equal(Color.red, Game.SelectedRickShaw.transform.GetChild(0).GetComponent<Renderer>().materials[0].color);
		Assert.Equal(("Ann", "Ann"), (Get<TextMesh>("PlateFront").text, Get<TextMesh>("PlateBack").text));
	}

	[Fact]
	public void PaintFollowsTheColourTable()
	{
		Color own = new Color(0.8f, 0.4f, 0.1f);
		// Indices 0 and 10 both give the custom colour, so the table has 11 entries for 10
		// distinct colours.
		Color[] table = { own, Color.green, Color.blue, Color.white, Color.red, Color.yellow, Color.cyan, Color.magenta, Color.grey, Color.black, own };
		for (int index = 0; index < table.Length; index++)
		{
			PlayerPrefs.SetInt("CarColor0", index);
			Play(0);
			// Paint is applied only after a second, so the check waits 1.1 s.
			Run("wait 1.1");
			Assert.Equal(table[index], Game.SelectedRickShaw.transform.GetChild(0).GetComponent<Renderer>().materials[0].color);
		}
	}

	[Fact]
	public void NavigationCameraFollowsTheVehicleInPlay()
	{
		GameObject vehicle = Play(5);
		Run("wait 0.05");
		Assert.Equal("(5.00, 30.00, 40.00)", Obj("NavigationCamera").transform.position.ToString());
		vehicle.transform.position = new Vector3(9, 1, 80);
		Run("wait 0.05");
		// Moving the vehicle to z = 80 takes the camera's z from 40 to 70, while its x and y stay
		// at 5 and 30.
		Assert.Equal("(5.00, 30.00, 70.00)", Obj("NavigationCamera").transform.position.ToString());
	}

	[Fact]
	public void EverySoundIsMadeTrafficPlaysAndBackgroundWaits()
	{
		Play(0);
		AudioSource[] sources = Obj("Sounds").GetComponents<AudioSource>();
		Assert.Equal(8, sources.Length);
		// The null check skips sources without a clip, and Single fails unless exactly one source
		// plays each clip.
		AudioSource traffic = sources.Single(s => s.clip?.name == "Traffic"), background = sources.Single(s => s.clip?.name == "Background");
		Assert.True(traffic.loop && traffic.isPlaying && background.loop);
		// Background music is looped but must not start playing on load.
		Assert.False(background.isPlaying);
	}
}
