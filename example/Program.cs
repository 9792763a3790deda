using System;
using UnityEngine;

// Plays Unity's part: registers the scenes, loads MainMenu, then runs typed commands until input ends.
Scenes.Register();
Application.LoadLevel("MainMenu");
Engine.Frame();
string line;
while ((line = Console.ReadLine()) != null)
{
	if (Console.IsInputRedirected) Console.WriteLine("> " + line);
	Commands.Run(line);
}
