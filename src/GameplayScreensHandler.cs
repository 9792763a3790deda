using UnityEngine;

/// <summary>
/// The gameplay screens that outlast one level: restarting it and showing its complete screen.
/// </summary>
public class GameplayScreensHandler : MonoBehaviour
{
	public static GameplayScreensHandler Instance;

	void Awake()
	{
		Instance = this;
	}

	public void RestartButtonPressed()
	{
		Time.timeScale = 1f;
		MASHApplication.LoadLevel("GamePlay");
	}

	public static void LevelDidCompleted()
	{
		gamePlayController.Instance.GameCompleteController.SetActive(true);
	}
}
