using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts share static state: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts a new game: no objects or saved values, the scripts' static fields as they
/// start, the example's scenes; what the engine logs (sounds, ad calls) is kept.
/// </summary>
public abstract class Play {
	// The scripts' static fields as a new game has them, read before the first test.
	static readonly (FieldInfo field, object value)[] statics = typeof (Game_Manager).Assembly.GetTypes ()
		.SelectMany (t => t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where (f => !f.IsLiteral).Select (f => (f, f.GetValue (null))).ToArray ();
	readonly StringWriter log = new StringWriter ();

	protected Play () {
		Engine.reset ();
		foreach ((FieldInfo field, object value) in statics)
			field.SetValue (null, value);
		Console.SetOut (log);
		Scenes.register ();
	}

	protected static void load (int scene) {
		Application.LoadLevel (scene);
		Engine.frame ();
	}

	protected static void wait (float seconds) => Engine.run (seconds);

	protected static GameObject find (string name) => GameObject.Find (name);

	protected static string text (string name) => find (name).GetComponent<Text> ().text;

	protected static int saved (string key) => PlayerPrefs.GetInt (key);

	// How many times the engine logged that line.
	protected int logged (string line) => log.ToString ().Split ('\n').Count (l => l.Trim () == line);
}
