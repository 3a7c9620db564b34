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
	protected GameTest ()
	{
		PlayerPrefs.path = Path.Combine (Path.GetTempPath (), "game-tests-prefs.txt");
		File.Delete (PlayerPrefs.path);
		typeof (Constants).TypeInitializer.Invoke (null, null);
		typeof (MenuScript).TypeInitializer.Invoke (null, null);
		Game.Launch ();
	}

	protected static void Do (params string[] commands)
	{
		foreach (string c in commands) Assert.Null (Game.Do (c));
	}

	protected static GameObject Find (string name) { return GameObject.Find (name); }
	protected static string TextOf (string name) { return Find (name).GetComponent<Text> ().text; }
	protected static int Pref (string key) { return PlayerPrefs.GetInt (key); }

	protected static AnimationState Last (string name)
	{
		return Engine.All ().First (g => g.name == name).GetComponent<Animation> ().last;
	}

	/// <summary>Loads a level as the level selection does, and runs until its objective is read.</summary>
	protected static void Play (string scene, float seconds = 12)
	{
		Do ("load " + scene, "wait " + seconds);
	}
}
