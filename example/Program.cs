/*
 * Drives the game from standard input in a player's place. Main registers the scene builders, asks
 * for scene 1 and runs a frame so the menu is built, then hands each line's words to run, whose
 * result says whether one frame follows. Requests such as LoadLevel and press are only queued, so
 * they act in that frame.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: loads the menu, then reads one command a line and turns it into what a
/// player or the game's flight does. Each command but wait and show is followed by one frame.
/// </summary>
public static class Program {
	const string usage = "commands: click OBJECT METHOD [INT] | slide OBJECT VALUE | key NAME | set TYPE.FIELD VALUE | pref KEY VALUE | wait SECONDS | load N | show";

	public static void Main () {
		Scenes.register ();
		Application.LoadLevel (1);
		Engine.frame ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			try {
				if (run (words))
					Engine.frame ();
			} catch (IndexOutOfRangeException) {
				Console.WriteLine ("can't: words missing; " + usage);
			} catch (Exception e) {
				Console.WriteLine ("can't: " + e.Message);
			}
		}
	}

	// Carries out one command; true when a frame follows it.
	static bool run (string[] words) {
		switch (words [0]) {
		case "click":
			// Trailing words become boxed ints so click can match parameter types: two numbers
			// look for a method taking (int, int), and a word that is not an integer throws
			// FormatException, which Main reports.
			click (find (words [1]), words [2], words.Skip (3).Select (w => (object)int.Parse (w)).ToArray ());
			return true;
		case "slide":
			(find (words [1]).GetComponent<Slider> () ?? throw new ArgumentException (words [1] + " is no slider")).value = float.Parse (words [2], CultureInfo.InvariantCulture);
			return true;
		case "key":
			Engine.press (Enum.Parse<KeyCode> (words [1]));
			return true;
		case "set":
			string[] names = words [1].Split ('.');
			// "Game_Manager.isComplete" gives type Game_Manager and field isComplete; ChangeType
			// then turns "true" into a bool or "5" into an int to suit the field.
			FieldInfo field = typeof (Game_Manager).Assembly.GetType (names [0])?.GetField (names [^1], BindingFlags.Public | BindingFlags.Static)
				?? throw new ArgumentException ("no static field " + words [1]);
			field.SetValue (null, Convert.ChangeType (words [2], field.FieldType, CultureInfo.InvariantCulture));
			return true;
		case "pref":
			// The rest of the line is one value, spaces kept: "pref level_played 3" stores the int
			// 3, "pref AdStatus true" stores a string, and a missing value stores an empty string.
			string value = string.Join (" ", words.Skip (2));
			if (int.TryParse (value, out int number))
				PlayerPrefs.SetInt (words [1], number);
			else
				PlayerPrefs.SetString (words [1], value);
			return true;
		case "wait":
			// run makes its own frames, seconds / 0.02 rounded: "wait 1" runs 50, so no extra
			// frame follows.
			Engine.run (float.Parse (words [1], CultureInfo.InvariantCulture));
			return false;
		case "load":
			Application.LoadLevel (int.Parse (words [1]));
			return true;
		case "show":
			show ();
			return false;
		default:
			Console.WriteLine (usage);
			return false;
		}
	}

	static GameObject find (string name) => GameObject.Find (name) ?? throw new ArgumentException ("no active object " + name);

	// A button's click: that public method of a script on the object.
	static void click (GameObject obj, string method_name, object[] args) {
		foreach (MonoBehaviour script in obj.GetComponents<MonoBehaviour> ()) {
			MethodInfo method = script.GetType ().GetMethod (method_name, BindingFlags.Public | BindingFlags.Instance, args.Select (a => a.GetType ()).ToArray ());
			if (method == null)
				continue;
			try {
				// What the method throws is logged, not raised, so the command still gets its
				// frame.
				method.Invoke (script, args);
			} catch (TargetInvocationException e) {
				Debug.Log ($"{e.InnerException.GetType ().Name} in {method_name}: {e.InnerException.Message}");
			}
			return;
		}
		throw new ArgumentException ($"no public method {method_name} with {args.Length} numbers on {obj.name}");
	}

	// Each active object with what it shows, then the time scale and the saved values.
	static void show () {
		foreach (GameObject obj in Engine.active_objects) {
			string[] parts = obj.GetComponents<Component> ().Select (describe).Where (p => p != null).ToArray ();
			Console.WriteLine (obj.name + (parts.Length > 0 ? ": " + string.Join (", ", parts) : ""));
		}
		Console.WriteLine ("time scale: " + Time.timeScale.ToString (CultureInfo.InvariantCulture));
		Console.WriteLine ("saved: " + string.Join (", ", PlayerPrefs.all.Select (p => p.Key + "=" + p.Value)));
	}

	/// <summary>
	/// Text, Slider, Animation and AudioSource are all Behaviours, so they must come before that
	/// case; a Transform, an Animation with no clip played and a stopped or muted source give null.
	/// </summary>
	static string describe (Component component) => component switch {
		Text text => "\"" + text.text + "\"",
		Slider slider => slider.value.ToString (CultureInfo.InvariantCulture),
		Animation animation => animation.playing == null ? null : "playing " + animation.playing,
		AudioSource source => source.isPlaying && !source.mute ? "sound " + source.clip.name : null,
		Behaviour behaviour => behaviour.GetType ().Name + (behaviour.enabled ? "" : " off"),
		_ => null,
	};
}
