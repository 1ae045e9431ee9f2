/*
 * Sets up a scene and then drives it from standard input. It takes an optional scene name, has
 * Scene.Load build that scene, and then passes each input line to Run. Run either sets the pointer
 * and runs a frame, runs several frames, sends a message to a named object, adds a save, changes
 * the device language, or prints the object tree. The printed tree includes each script's public
 * fields and the static fields of three game classes. A command that throws prints its message,
 * and reading goes on with the next line.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;

/// <summary>
/// Plays the engine's part: lays out a scene, then reads commands, one a line, from standard input.
/// </summary>
public static class Program {

	public static void Main(string[] args)
	{
		// The invariant culture makes float.Parse read "1.5" and makes "0.##" print a dot,
		// whatever the machine's locale.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		string scene = args.Length > 0 ? args[0] : "game";
		// Any other name prints the list of scenes and exits without building anything.
		if(scene != "game" && scene != "old")
		{
			Console.WriteLine("scenes: game, old");
			return;
		}
		Scene.Load(scene);
		string line;
		// ReadLine returns null at the end of input, which ends the program.
		while((line = Console.ReadLine()) != null)
		{
			try
			{
				Run(line);
			}
			catch(Exception e)
			{
				// A short command such as "down 5" fails on words[2], and only its message is
				// printed.
				Console.WriteLine("error: " + e.Message);
			}
		}
	}

	public static void Run(string line)
	{
		// RemoveEmptyEntries keeps repeated spaces from making empty words, so a blank line
		// returns here without an echo.
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if(words.Length == 0)
			return;
		Console.WriteLine("> " + line);
		switch(words[0])
		{
		case "down":
		case "move":
		case "up":
			// "down" and "move" hold the pointer and "up" releases it, at screen pixels (X, Y).
			// SetMouse compares this with the previous state to find a press or release edge, and
			// the frame that follows sees that edge.
			Input.SetMouse(words[0] != "up", new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0));
			Engine.Step();
			break;
		case "frames":
			// A count of zero or less runs no frames.
			for(int i = int.Parse(words[1]); i > 0; i--)
				Engine.Step();
			break;
		case "send":
			Send(words);
			break;
		case "save":
			// The rest of the line becomes one save entry, rejoined with single spaces, so "save a
			// b" adds "a b".
			Parser.listSaveItem.Add(string.Join(" ", words, 1, words.Length - 1));
			break;
		case "language":
			// Case is ignored, so "language serbocroatian" works.
			Application.systemLanguage = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), words[1], true);
			break;
		case "show":
			foreach(GameObject root in Scene.roots)
				Show(root.transform, "");
			// These classes have no instance, so only their static fields can be read, with a null
			// target.
			foreach(Type type in new[] { typeof(Parser), typeof(Farbanje), typeof(Stikerovanje) })
				ShowFields(type, null, "");
			break;
		default:
			// Lines starting with "#" have already been echoed above and are otherwise ignored.
			if(!line.StartsWith("#"))
				Console.WriteLine("commands: down X Y, move X Y, up X Y, frames N, send OBJECT METHOD [ARG], save NAME, language NAME, show");
			break;
		}
	}

	/// <summary>
	/// The object is the longest run of words that names one; the next word is the method, and a
	/// whole number after it goes as an int.
	/// </summary>
	static void Send(string[] words)
	{
		// Tries the longest name first, and count never drops below 1, which keeps at least the
		// method word. For "send Ceo SHOP Foo 3", "Ceo SHOP Foo" is not found, then "Ceo SHOP" is,
		// so the method is Foo and its argument is the int 3. With fewer than three words the loop
		// does not run.
		for(int count = words.Length - 2; count > 0; count--)
		{
			GameObject target = GameObject.Find(string.Join(" ", words, 1, count));
			if(target == null)
				continue;
			object[] values = new object[words.Length - 2 - count];
			for(int i = 0; i < values.Length; i++)
			{
				int number;
				string word = words[2 + count + i];
				values[i] = int.TryParse(word, out number) ? (object)number : word;
			}
			// The array goes in as the whole parameter list, so each remaining word becomes one
			// argument.
			target.SendMessage(words[1 + count], values);
			return;
		}
		Console.WriteLine("no such object");
	}

	static void Show(Transform transform, string indent)
	{
		GameObject gameObject = transform.gameObject;
		Console.WriteLine(indent + gameObject.name + (gameObject.activeSelf ? "" : " (hidden)"));
		if(gameObject.animation != null)
			foreach(AnimationState state in gameObject.animation)
				Console.WriteLine(indent + "  clip \"" + state.name + "\": frame " + Format(state.normalizedTime * state.length * Animation.frameRate)
					+ " of " + Format(state.length * Animation.frameRate) + ", speed " + state.speed + (gameObject.animation.IsPlaying(state.name) ? ", playing" : ""));
		if(gameObject.GetComponent<TextMesh>() != null)
			Console.WriteLine(indent + "  text: " + gameObject.GetComponent<TextMesh>().text);
		foreach(MonoBehaviour script in gameObject.GetComponents<MonoBehaviour>())
			ShowFields(script.GetType(), script, indent + "  ");
		foreach(Transform child in transform)
			Show(child, indent + "  ");
	}

	static void ShowFields(Type type, object script, string indent)
	{
		string text = "";
		// DeclaredOnly leaves out fields inherited from MonoBehaviour. Static fields are read with
		// a null target.
		foreach(FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly))
			text += (text == "" ? "" : ", ") + field.Name + " = " + Format(field.GetValue(field.IsStatic ? null : script));
		Console.WriteLine(indent + type.Name + (text == "" ? "" : ": " + text));
	}

	/// <summary>
	/// null prints "none" and floats print with at most two decimals. Unity objects print by name,
	/// and lists print recursively, such as "[save 1, none]". A string is not an IList, so it
	/// prints as itself.
	/// </summary>
	static string Format(object value)
	{
		if(value == null)
			return "none";
		if(value is float)
			return ((float)value).ToString("0.##");
		if(value is UnityEngine.Object)
			return ((UnityEngine.Object)value).name;
		if(value is IList)
		{
			string text = "";
			foreach(object item in (IList)value)
				text += (text == "" ? "" : ", ") + Format(item);
			return "[" + text + "]";
		}
		return value.ToString();
	}
}
