/*
 * Locks or unlocks the level buttons of five game modes from saved progress. MODE_PREF_STRINGS
 * holds the PlayerPrefs key for each mode's unlocked-level count. Start reads each count,
 * defaulting to 1 so a fresh save opens only the first level. It then walks the children of each
 * mode's container in order, unlocking the first count buttons, locking the rest and recording
 * each child in that mode's button array.
 */
using UnityEngine;

/// <summary>
/// Saved progress is found only under these exact strings; changing one leaves counts stored under
/// the old key unread here.
/// </summary>
public struct MODE_PREF_STRINGS
{
    public static string UNLOCKED_TRAIN_MODE_LEVELS_COUNT = "UnlockedTrainModeLevelsCount";
    public static string UNLOCKED_TIME_MODE_LEVELS_COUNT = "UnlockedTimeModeLevelsCount";
    public static string UNLOCKED_HARD_MODE_LEVELS_COUNT = "UnlockedHardModeLevelsCount";
    public static string UNLOCKED_SUPER_HARD_MODE_LEVELS_COUNT = "UnlockedSuperHardModeLevelsCount";
    public static string UNLOCKED_FUN_MODE_LEVELS_COUNT = "UnlockedFunModeLevelsCount";
}
public class LevelSelectionLockManager : MonoBehaviour {


	public GameObject TrainingMode ;
    public GameObject TimeMode ;
	public GameObject hardMode ;
	public GameObject superHardMode ;
	public GameObject funMode ;



	public GameObject[] TrainModeButtons;
	public GameObject[] TimeModeButtons;
	public GameObject[] hardModeButtons;
	public GameObject[] superModeButtons;
	public GameObject[] funModeButtons;



	/// <summary>
	/// Length of every button array; a mode container with more than 12 children makes the array
	/// write in Start throw an index exception.
	/// </summary>
	private int eachModeTotalLevel = 12;



	
	// Use this for initialization
	void Start () 
	{

		// Start replaces any arrays assigned in the Inspector with fresh 12-slot ones.
		TrainModeButtons = new GameObject[eachModeTotalLevel];
		TimeModeButtons = new GameObject[eachModeTotalLevel];
		hardModeButtons = new GameObject[eachModeTotalLevel];
		superModeButtons = new GameObject[eachModeTotalLevel];
		funModeButtons = new GameObject[eachModeTotalLevel];


        // Each count is the number of open levels from the start: with a stored 3, buttons 0, 1
        // and 2 unlock and every later one locks.
        int c = 0, TrainModeUnlockedLevels = PlayerPrefs.GetInt(MODE_PREF_STRINGS.UNLOCKED_TRAIN_MODE_LEVELS_COUNT, 1), TimeModeUnlockedLevels = PlayerPrefs.GetInt(MODE_PREF_STRINGS.UNLOCKED_TIME_MODE_LEVELS_COUNT, 1),hardModeUnlockedLevels = PlayerPrefs.GetInt(MODE_PREF_STRINGS.UNLOCKED_HARD_MODE_LEVELS_COUNT, 1),superHardModeUnlockedLevels = PlayerPrefs.GetInt(MODE_PREF_STRINGS.UNLOCKED_SUPER_HARD_MODE_LEVELS_COUNT, 1),funModeUnlockedLevels = PlayerPrefs.GetInt(MODE_PREF_STRINGS.UNLOCKED_FUN_MODE_LEVELS_COUNT, 1);

		foreach (Transform child in TrainingMode.transform)
		{
			TrainModeButtons[c] = child.gameObject;
			// Looked up by type name; a child without LevelSelectionButton yields null and the
			// lock call throws.
			LevelSelectionButton LSB = (LevelSelectionButton)child.GetComponent("LevelSelectionButton");
			if(c < TrainModeUnlockedLevels)
			{
				LSB.UnlockButton();
			}
			else
			{
				LSB.LockButton();
			}
			c++;
		}
		// c is reset before each mode so indices start at 0 in every container; the five loops
		// otherwise do the same work.
		c = 0;

		foreach (Transform child in TimeMode.transform)
		{
			TimeModeButtons[c] = child.gameObject;
			LevelSelectionButton LSB = (LevelSelectionButton)child.GetComponent("LevelSelectionButton");
			if(c < TimeModeUnlockedLevels)
			{
				LSB.UnlockButton();
			}
			else
			{
				LSB.LockButton();
			}
			c++;
		}

		c = 0;
		foreach (Transform child in hardMode.transform)
		{
			hardModeButtons[c] = child.gameObject;
			LevelSelectionButton LSB = (LevelSelectionButton)child.GetComponent("LevelSelectionButton");
			if(c < hardModeUnlockedLevels)
			{
				LSB.UnlockButton();
			}
			else
			{
				LSB.LockButton();
			}
			c++;
		}


		c=0;
		foreach (Transform child in superHardMode.transform)
		{
			superModeButtons[c] = child.gameObject;
			LevelSelectionButton LSB = (LevelSelectionButton)child.GetComponent("LevelSelectionButton");
			if(c < superHardModeUnlockedLevels)
			{
				LSB.UnlockButton();
			}
			else
			{
				LSB.LockButton();
			}
			c++;
		}

		c=0;

		foreach (Transform child in funMode.transform)
		{
			funModeButtons[c] = child.gameObject;
			LevelSelectionButton LSB = (LevelSelectionButton)child.GetComponent("LevelSelectionButton");
			if(c < funModeUnlockedLevels)
			{
				LSB.UnlockButton();
			}
			else
			{
				LSB.LockButton();
			}
			c++;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

}
