using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each case launches the game as the start program does, with no saved values, the game's statics
/// back at their first values, and types its commands through the host.
/// </summary>
public abstract class GameTest
{
	protected readonly StringWriter output = new StringWriter ();

	// The game's statics as the program starts, put back before each case.
	static readonly System.Collections.Generic.Dictionary<System.Reflection.FieldInfo, object> firstValues =
		new[] { typeof (Constants), typeof (MenuScript) }.SelectMany (t => t.GetFields (System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public))
		.ToDictionary (f => f, f => f.GetValue (null));

	protected GameTest ()
	{
		System.Console.SetOut (output);
		PlayerPrefs.path = Path.Combine (Path.GetTempPath (), "game-tests-prefs.txt");
		File.Delete (PlayerPrefs.path);
		foreach (var first in firstValues) first.Key.SetValue (null, first.Value);
		Game.Launch ();
	}

	protected static void Do (params string[] commands)
	{
		foreach (string c in commands) Assert.Null (Game.Do (c));
	}

	protected static GameObject Find (string name) { return GameObject.Find (name); }
	protected static string TextOf (string name) { return Get<Text> (name).text; }
	protected static int Pref (string key) { return PlayerPrefs.GetInt (key); }

	/// <summary>The clip an object last played and its speed, e.g. "GenericAnimLeft -1".</summary>
	protected static string Anim (string name)
	{
		AnimationState last = Engine.All ().First (g => g.name == name).GetComponent<Animation> ().last;
		return last == null ? "none" : last.name + " " + last.speed;
	}

	protected static T Get<T> (string name) where T : class
	{
		return Engine.All ().First (g => g.name == name).GetComponent<T> ();
	}

	/// <summary>Loads a level as the level selection does, and runs until its objective is read.</summary>
	protected static void Play (string scene, float seconds = 12)
	{
		Do ("load " + scene, "wait " + seconds);
	}
}
