using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from cleared saves, normal time and a menu never shown, and drives the scenes
/// with the example's own commands.
/// </summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Scenes.Register();
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1f;
		MASHApplication.MainMenuDisplayCount = 0;
	}

	/// <summary>Runs the commands as the example does and returns what they printed.</summary>
	protected static string Run(params string[] commands)
	{
		TextWriter console = Console.Out;
		var printed = new StringWriter();
		Console.SetOut(printed);
		try
		{
			Array.ForEach(commands, Commands.Run);
		}
		finally
		{
			Console.SetOut(console);
		}
		return printed.ToString();
	}

	protected static GameObject Obj(string name) => Commands.Find(name);
	protected static bool Active(string name) => Commands.Find(name).activeSelf;
	protected static T Get<T>(string name) => Commands.Find(name).GetComponent<T>();
	protected static object Field(object script, string name) => script.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(script);
}
