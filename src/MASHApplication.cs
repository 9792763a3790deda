using UnityEngine;

/// <summary>
/// State kept for the whole run, across scene loads, and the scene loading that the menus share.
/// </summary>
public class MASHApplication
{
	/// <summary>
	/// How many times the main menu has been shown in this run.
	/// </summary>
	public static int MainMenuDisplayCount = 0;

	public static void LoadLevel(string name)
	{
		Application.LoadLevel(name);
	}
}
