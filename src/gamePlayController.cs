/*
 * Runs one gameplay scene. On Start it reads the chosen level, vehicle and coin total from
 * PlayerPrefs, shows only that level's object, and picks one of four environments and skyboxes
 * from the level's block of twelve. It then spawns the chosen vehicle at the level's start point.
 * UI handlers pause, resume, restart or advance the game, and the fail paths slow time almost to a
 * stop and message an object named AdInitializer. GameComplete raises the current mode's
 * unlocked-level counter and adds a coin.
 */
using UnityEngine;
using UnityEngine.UI;

public class gamePlayController : MonoBehaviour {
	/// <summary>
	/// Assigned in Start, so other scripts should reach the controller through it only after this
	/// component has started.
	/// </summary>
	public static gamePlayController Instance;

	/// <summary>
	/// Indexed in step with Levels: InitLevels loops over Levels.Length but activates the entry at
	/// the same index here, so this array needs at least as many entries.
	/// </summary>
	public GameObject[] ProfessionalLevels;
	public LevelInfo[] Levels;
	/// <summary>
	/// Zero-based level index from the SelectedLevel pref; the label shows it plus one, and
	/// InitLevels maps it to a mode in blocks of twelve.
	/// </summary>
	int LevelNo;
	public GameObject[] RickShaws;
	public GameObject[] BikeTyres;

	public LevelInfo SelectedLevelInfo;
	public GameObject GameCompleteController;
	public GameObject GameOverController;
	public GameObject TimesUpController;

	private AudioListener aListener;
	GameObject Steering;
	GameObject SteeringIcon;
	GameObject flevelTCollider;
	GameObject GameDriveControls;
	GameObject CameraSelection;

	public GameObject SelectedRickShaw;
	private bool isCargoAuto;
	private bool isFreeMode;
	private bool isProfessionalMode;
	public bool isBoatMode;
	public bool isAirBalloonMode;
	public bool isBurjKhalifaMode;
	public bool isRobotMode;

	GameObject ArrowIcon;
	GameObject Arrow;
	int maxtarget;
	int currenttarget;
	GameObject targetController;
	GameObject fLevelTCollider;
	bool steeringRemoved;
	GameObject gameCompleteStars;

	GameObject GameDriveControlls;
	GameObject cameraSelection;
	GameObject AutoPassenger;
	GameObject PhotoTarget;
	GameObject CheckPointTarget;
	GameObject flash;

	public Text LvlNo;

	public GameObject Helpbtn;
	GameObject help;

	public GameObject ObjectTarget;
	public Text VehicleNum;

	public Text ScoreDisp;
	int Score;

	/// <summary>
	/// Refreshed from the Steering pref whenever GameOver or PausedClick runs; a value of 1 makes
	/// them send RemoveSteering to the vehicle.
	/// </summary>
	int SteeringMode=-1;

	public GameObject RccControls;
	public GameObject RccMainCam;
	public GameObject BoatEnv;
	public GameObject AirBalloonEnv;
	public GameObject BurjKhalifaEnv;
	public GameObject RobotEnv;
	public Material BoatSkyBox;
	public Material AirBalloonSkyBox;
	public Material BurjKhalifaSkyBox;
	public Material RobotSkyBox;
	void Start () 
	{
		Instance = this;
		Score = PlayerPrefs.GetInt("TotalCoins");
		ScoreDisp.text = Score.ToString();

		LevelNo = PlayerPrefs.GetInt("SelectedLevel");
		// All four environments are hidden first so that InitLevels can switch on just the one for
		// this level.
		BoatEnv.SetActive(false);
		AirBalloonEnv.SetActive(false);
		BurjKhalifaEnv.SetActive(false);
		RobotEnv.SetActive (false);
		LvlNo.text = string.Empty + (LevelNo+1).ToString();
		// InitLevels must run before InitRickShaw, which spawns the vehicle at the
		// RickShawPosition of the SelectedLevelInfo that InitLevels chooses.
		InitLevels ();
		InitRickShaw ();
	}
	void StartGame()
	{
		CameraSelection.SetActive (true);
		SelectedRickShaw.SetActive (true);
	}
	//init levels
	void InitLevels()
	{
		
		// Only the entry at LevelNo stays active and becomes SelectedLevelInfo; if LevelNo is
		// outside the array, every level object is hidden and SelectedLevelInfo keeps its earlier
		// value.
		for(int i=0;i<Levels.Length;i++)
		{
			if (i == LevelNo) {
				ProfessionalLevels [i].SetActive (true);
				SelectedLevelInfo = Levels [i];
			} else {
				ProfessionalLevels [i].SetActive (false);
			}
		}
		Debug.Log ("********** Timer is Off **********");
		Debug.Log ("********** HealthBar is Off **********");
		Debug.Log ("********** BlackOut, PausedController, OutOfFuelController is Off **********");
		Debug.Log ("********** ObjectiveText, MainObjectiveText, TargetText is Off **********");
		Debug.Log ("********** EngineStartPanel, StartBtn, SeatBtn is Off **********");
		// Blocks of twelve pick the mode, e.g. LevelNo 30 falls in 24 to 35 and turns on the Burj
		// Khalifa environment and skybox; a value of 48 or more leaves every mode flag false.
		if (LevelNo < 12) 
		{
			isBoatMode = true;
			BoatEnv.SetActive (true);
			RenderSettings.skybox = BoatSkyBox;
		} 
		if (LevelNo > 11 && LevelNo < 24) 
		{
			isAirBalloonMode = true;
			AirBalloonEnv.SetActive (true);
			RenderSettings.skybox = AirBalloonSkyBox;
		} 
		if (LevelNo > 23 && LevelNo < 36) 
		{
			isBurjKhalifaMode = true;
			BurjKhalifaEnv.SetActive (true);
			RenderSettings.skybox = BurjKhalifaSkyBox;
		} 
		if (LevelNo > 35 && LevelNo < 48) {
			isRobotMode = true;
			RobotEnv.SetActive (true);
			RenderSettings.skybox = RobotSkyBox;
		}

	}
	public void CameraSwitch()
	{
		// Turns on the vehicle's child at index 10, so the spawned prefab needs at least eleven
		// children.
		SelectedRickShaw.transform.GetChild (10).gameObject.SetActive (true);
		// The first call hides the help button and stores a nonzero flag, so later calls skip this
		// step.
		if (PlayerPrefs.GetInt ("firsttimeHelp") == 0) {
			Helpbtn.SetActive(false);
			PlayerPrefs.SetInt ("firsttimeHelp", 11);
		}
	}
	void GameOver()
	{
		SteeringMode = PlayerPrefs.GetInt ("Steering");
		if(SteeringMode ==1)
		{
			SelectedRickShaw.SendMessage ("RemoveSteering");
		}
		// Time is slowed almost to a stop while the panel shows; RestartClick and NextClick set it
		// back to 1.
		Time.timeScale = 0.000001f;
		GameOverController.SetActive (true);
		// Find returns null when no active object has that name, and the SendMessage call would
		// then throw.
		GameObject.Find ("AdInitializer").SendMessage ("ShowGameFaillScreenAddNonStatic");
	}

	void OutOfFuel()
	{
		Time.timeScale = 0.000001f;
		GameObject.Find("AdInitializer").SendMessage("ShowGameFaillScreenAddNonStatic");
	}
	public void TimesUp()
	{
		TimesUpController.SetActive (true);
		Time.timeScale = 0.000001f;
		GameObject.Find("AdInitializer").SendMessage("ShowGameFaillScreenAddNonStatic");
	}
	void PausedClick()
	{
		Time.timeScale = 0.0001f;
		SteeringMode = PlayerPrefs.GetInt ("Steering");
		if(SteeringMode ==1)
		{
			SelectedRickShaw.SendMessage ("RemoveSteering");
			// Recorded so ResumedClick sends AddSteering only when steering was taken away here.
			steeringRemoved = true;
		}
		if (isFreeMode) {
			GameObject.Find("AdInitializer").SendMessage("ShowGameCompleteScreenAddNonStatic");

		}
	}

	void ResumedClick()
	{
		if (steeringRemoved) {
			SelectedRickShaw.SendMessage ("AddSteering");
		}
		Time.timeScale = 1f;
	}
	void RestartClick()
	{
		Time.timeScale = 1f;
		Application.LoadLevel ("GamePlay");
	}
	public void NextClick()
	{
		int maxLevels = 12;
		Time.timeScale = 1f;
		// Advances within the current block of twelve and wraps to its first level, e.g. 23
		// becomes 24, a multiple of 12, and drops back to 12.
		LevelNo++;
		if (LevelNo % maxLevels == 0)
		{
			LevelNo -= maxLevels;
		}
		// Stored before restarting so the reloaded scene's Start reads the new index.
		PlayerPrefs.SetInt("SelectedLevel", LevelNo);
		GameplayScreensHandler.Instance.RestartButtonPressed();
	}
	void InitRickShaw()
	{
		// SelectedVehicleNum indexes RickShaws directly, so it must lie within the array.
		int i =  PlayerPrefs.GetInt("SelectedVehicleNum");
		SelectedRickShaw = Instantiate(RickShaws[i], SelectedLevelInfo.RickShawPosition.position, SelectedLevelInfo.RickShawPosition.rotation);
	}
	void InitCameraSel()
	{
		cameraSelection.SendMessage("SelectedCamera", SelectedRickShaw.transform);
	}

	public void GameComplete()
	{
		Debug.LogError ("game Complete");
		int maxLevels =12;
		int unlockedLevels =1;
		string currentModePrefString;

		if (isBoatMode) {
			currentModePrefString = MODE_PREF_STRINGS.UNLOCKED_TRAIN_MODE_LEVELS_COUNT;
		} else if (isAirBalloonMode) {
			currentModePrefString = MODE_PREF_STRINGS.UNLOCKED_TIME_MODE_LEVELS_COUNT;
		} else if (isBurjKhalifaMode) {
			currentModePrefString = MODE_PREF_STRINGS.UNLOCKED_HARD_MODE_LEVELS_COUNT;
		} else if (isRobotMode) {
			currentModePrefString = MODE_PREF_STRINGS.UNLOCKED_SUPER_HARD_MODE_LEVELS_COUNT;
		} else {
			currentModePrefString = MODE_PREF_STRINGS.UNLOCKED_FUN_MODE_LEVELS_COUNT;
		}


		// Defaults to 1 when the mode has no stored count, meaning only its first level is open.
		unlockedLevels = PlayerPrefs.GetInt (currentModePrefString, 1);

		Debug.LogError ("current mode pref string : " + currentModePrefString + ", levelNO : " + LevelNo + ", unlocked levels count : " + unlockedLevels);
		// Unlocks only when the finished level is the highest open one and not the block's last,
		// e.g. LevelNo 14 gives position 3, so a stored count of 3 becomes 4, while position 12
		// never raises the count.
		if (((LevelNo % maxLevels) + 1) == unlockedLevels && ((LevelNo % maxLevels) + 1) < maxLevels) {

			Debug.LogError ("level unlocked hereeeeee");
			PlayerPrefs.SetInt (currentModePrefString, unlockedLevels + 1);
		}
		// Each completion adds one coin to the stored total; ScoreDisp is not refreshed here.
		PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins", 0) + 1);
		GameplayScreensHandler.LevelDidCompleted();
	}

	public void ObjectiveOkBtnClick()
	{
		Helpbtn.SetActive (false);
		RccControls.SetActive (true);
		RccMainCam.SetActive (true);
	}

	public void VehicleBtnClick()
	{
		MASHApplication.LoadLevel ("CarSelection");
	}
}
