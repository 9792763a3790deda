/*
 * Parses one typed line into a verb and its arguments, checks the count and resolves any named
 * object, then acts on the engine: it loads a scene, sends a message (through Click's UI checks or
 * directly), sets a Text, queues a key, runs frames, or prints an object or the scene tree. A
 * usage or unknown-object error returns before any frame runs. A fourth word that names a scene
 * object is passed as that object rather than as text.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The typed commands. Each is followed by one frame; wait runs its own frames.
/// </summary>
public static class Commands
{
	public static void Run(string line)
	{
		// The split limit keeps the last argument whole: type splits into 3 parts, so "type
		// NameField hi there" gives NameField and "hi there". Other verbs split into up to 4, so a
		// send argument may hold spaces.
		string[] p = line.Trim().Split(' ', line.Trim().StartsWith("type ") ? 3 : 4, StringSplitOptions.RemoveEmptyEntries);
		string verb = p.Length > 0 ? p[0] : "";
		// The least number of parts, verb included. An empty line or an unknown verb gets 99 and
		// so always prints the usage. type needs only 2, and with no text it clears the Text.
		int needs = verb switch { "scene" => 1, "load" or "down" or "up" or "wait" or "show" or "type" => 2, "click" or "send" => 3, _ => 99 };
		if (p.Length < needs)
		{
			Console.WriteLine("Commands: load SCENE, click OBJECT METHOD [ARG], send OBJECT MESSAGE [ARG], type OBJECT TEXT, down KEY, up KEY, wait SECONDS, show OBJECT, scene");
			return;
		}
		GameObject target = verb is "click" or "send" or "type" or "show" ? Find(p[1]) : null;
		if (target == null && verb is "click" or "send" or "type" or "show")
		{
			Console.WriteLine("No object named " + p[1]);
			return;
		}
		// The fourth word becomes a scene object of that name if one exists, else an
		// invariant-culture number, else the word itself. So "send X M 2" passes the double 2,
		// which Engine.Call converts to an int or float parameter.
		object arg = p.Length < 4 ? null : (object)Find(p[3]) ?? (double.TryParse(p[3], NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? d : p[3]);
		switch (verb)
		{
			case "load":
				Application.LoadLevel(p[1]);
				break;
			case "click":
				Click(target, p[2], arg);
				break;
			case "send":
				// Unlike click, send skips the active, interactable and public-method checks, and
				// it can reach private methods.
				target.SendMessage(p[2], arg);
				break;
			case "type":
				Text text = target.GetComponent<Text>();
				if (text == null) Console.WriteLine(p[1] + " has no Text");
				else text.text = p.Length > 2 ? p[2] : "";
				break;
			case "down":
			case "up":
				// IsDefined is needed because Enum.TryParse also accepts any number, such as "42".
				// The key reaches GetKeyDown or GetKeyUp in the frame this command ends with, and
				// for that frame only.
				if (Enum.TryParse(p[1], out KeyCode key) && Enum.IsDefined(key)) Input.SetKey(key, verb == "down");
				else Console.WriteLine("No key named " + p[1] + "; keys: " + string.Join(", ", Enum.GetNames<KeyCode>()));
				break;
			case "wait":
				// A bad number leaves seconds at 0, so no frame runs. Time.deltaTime is
				// timeScale/60, so one second is 60 frames: "wait 1.5" runs 90, and no extra frame
				// follows.
				if (!double.TryParse(p[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds)) Console.WriteLine("Not a number of seconds: " + p[1]);
				for (int i = 0; i < Math.Round(seconds * 60); i++) Engine.Frame();
				return;
			case "show":
				Show(target);
				break;
			case "scene":
				Console.WriteLine("Scene " + Engine.LoadedScene);
				// Only root objects are listed here; Print walks each one's children.
				Engine.Objects.Where(g => g.transform.parent == null).ToList().ForEach(g => Print(g.transform, "  "));
				break;
		}
		Engine.Frame();
	}

	/// <summary>A UI press: a public method on a script of an active object whose Button, if any, is interactable.</summary>
	static void Click(GameObject target, string method, object arg)
	{
		// The checks run in order: the object must be active in the hierarchy, a Button on it must
		// be interactable, and some script must have a public method of that name (parameters are
		// not compared). Only then does SendMessage deliver arg.
		Button button = target.GetComponent<Button>();
		if (!target.activeInHierarchy) Console.WriteLine(target.name + " is not active");
		else if (button != null && !button.interactable) Console.WriteLine(target.name + " can't be pressed");
		else if (!target.GetComponents<MonoBehaviour>().Any(s => s.GetType().GetMethods().Any(m => m.Name == method))) Console.WriteLine("No public method " + method + " on " + target.name);
		else target.SendMessage(method, arg);
	}

	/// <summary>The object of that name in the scene, an active one first.</summary>
	public static GameObject Find(string name) => Engine.Objects.Where(g => g.name == name).OrderBy(g => !g.activeInHierarchy).FirstOrDefault();

	static void Show(GameObject g)
	{
		Console.WriteLine(g.name + ": " + (g.activeInHierarchy ? "active" : "inactive") + ", position " + g.transform.position + ", rotation " + g.transform.eulerAngles);
		foreach (Component c in g.GetComponents<Component>().Where(c => c is not Transform))
		{
			// Internal fields are left out, so engine bookkeeping such as MonoBehaviour.started
			// does not print.
			FieldInfo[] fields = c.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Where(f => !f.IsAssembly).ToArray();
			Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", fields.Select(f => f.Name + "=" + Format(f.GetValue(c)))));
		}
	}

	/// <summary>
	/// Case order matters: string comes before IEnumerable so text doesn't print as characters, and
	/// IFormattable comes before it to keep numbers invariant. An array such as CarArr prints as
	/// [Car0, Car1].
	/// </summary>
	static string Format(object v) => v switch
	{
		null => "null",
		string s => s,
		UnityEngine.Object o => o ? o.name : "destroyed",
		IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
		IEnumerable e => "[" + string.Join(", ", e.Cast<object>().Select(Format)) + "]",
		_ => v.ToString(),
	};

	static void Print(Transform t, string indent)
	{
		// Marks only objects inactive themselves (activeSelf), so a child of an inactive parent is
		// not marked.
		Console.WriteLine(indent + t.gameObject.name + (t.gameObject.activeSelf ? "" : " (inactive)"));
		foreach (Transform child in t)
		{
			Print(child, indent + "  ");
		}
	}
}
