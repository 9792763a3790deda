using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One level's button in a mode's list; a locked button can't be pressed.
/// </summary>
public class LevelSelectionButton : MonoBehaviour
{
	public void UnlockButton()
	{
		GetComponent<Button>().interactable = true;
	}

	public void LockButton()
	{
		GetComponent<Button>().interactable = false;
	}

	/// <summary>
	/// Each mode has 12 levels, so the level is 12 per mode before it plus the button's place.
	/// </summary>
	public void PlayLevel()
	{
		PlayerPrefs.SetInt("SelectedLevel", 12 * PlayerPrefs.GetInt("SelectedModeNum") + transform.GetSiblingIndex());
		MASHApplication.LoadLevel("GamePlay");
	}
}
