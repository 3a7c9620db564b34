// The start program: registers the scenes in build order, loads MainMenu, runs the frame loop and
// takes typed commands from standard input, one a line (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
	public static void Register ()
	{
		// Registers once per process. A later call finds scenes already there and returns, so
		// Launch can run again. Build order: MainMenu, Sniper1-5, Assault1-5, GamePlay, Samples.
		if (Engine.sceneNames.Count > 0) return;
		Engine.RegisterScene ("MainMenu", MenuScene.Create);
		// Copying into level keeps each lambda on its own number; capturing i would give 6 by the
		// time any scene loads.
		for (int i = 1; i <= 5; i++) { int level = i; Engine.RegisterScene ("Sniper" + i, () => LevelScenes.Sniper (level)); }
		for (int i = 1; i <= 5; i++) { int level = i; Engine.RegisterScene ("Assault" + i, () => LevelScenes.Assault (level)); }
		Engine.RegisterScene ("GamePlay", LevelScenes.GamePlay);
		Engine.RegisterScene ("Samples", LevelScenes.Samples);
	}

	/// <summary>A launch: the engine starts clean (saved values are read from the file) on MainMenu.</summary>
	public static void Launch ()
	{
		Register ();
		// Resets before loading; Step then runs the first frame of MainMenu.
		Engine.Reset ();
		Engine.LoadScene ("MainMenu");
		Engine.Step ();
	}

	static GameObject Named (string name) { return GameObject.Find (name); }
	static float Number (string s) { return float.Parse (s, CultureInfo.InvariantCulture); }

	/// <summary>Runs one typed command and gives what it prints.</summary>
	public static string Do (string line)
	{
		// Splits on single spaces. rest is everything after the verb; last and beforeLast serve
		// commands ending in a value. "slide MusicSlider 0.5" gives beforeLast "MusicSlider" and
		// last "0.5".
		string[] words = line.Trim ().Split (' ');
		string verb = words [0], rest = string.Join (" ", words.Skip (1));
		string last = words.Last (), beforeLast = string.Join (" ", words.Skip (1).Take (words.Length - 2));
		switch (verb) {
		case "click":
			// Takes the first active, enabled button whose name equals the whole of rest.
			Button button = Engine.Active ().Select (g => g.GetComponent<Button> ()).FirstOrDefault (b => b != null && b.enabled && b.name == rest);
			if (button == null) return "no button " + rest + " on screen";
			button.onClick.Invoke ();
			break;
		case "slide":
			Slider slider = Named (beforeLast) == null ? null : Named (beforeLast).GetComponent<Slider> ();
			if (slider == null) return "no slider " + beforeLast;
			slider.value = Number (last);
			// Sets the value, then calls the listeners explicitly.
			slider.onValueChanged.Invoke (slider.value);
			break;
		case "key":
			KeyCode key;
			// Key names are parsed ignoring case.
			if (!Enum.TryParse (rest, true, out key)) return "no key " + rest;
			Engine.PressKey (key);
			break;
		case "gui":
			Engine.ClickGui (rest);
			break;
		case "send":
			if (Named (beforeLast) == null) return "no object " + beforeLast;
			Named (beforeLast).SendMessage (last);
			break;
		case "move":
			// The last three words are x y z, and everything between the verb and them is the
			// name. "move FPS Player 1 0 2" puts "FPS Player" at (1, 0, 2).
			string name = string.Join (" ", words.Skip (1).Take (words.Length - 4));
			if (Named (name) == null) return "no object " + name;
			Named (name).transform.position = new Vector3 (Number (words [words.Length - 3]), Number (words [words.Length - 2]), Number (last));
			break;
		case "load":
			if (!Engine.sceneNames.Contains (rest)) return "no scene " + rest;
			// Matches Sniper1..5, Assault1..5 and GamePlay, whose digit is optional. "Assault3"
			// sets the mode to "assault" and Level to 3, while GamePlay keeps the Level already
			// set. MainMenu and Samples skip this.
			Match m = Regex.Match (rest, "^(Sniper|Assault|GamePlay)([1-5]?)$");
			if (m.Success) {
				// As the level selection would: the mode and the level number of that scene.
				// (GamePlay is the assault shop's Play: assault at the level last chosen.)
				MenuScript.selectedScene = m.Groups [1].Value == "Sniper" ? "sniper" : "assault";
				MenuScript.isStoryMode = false;
				if (m.Groups [2].Value != "") Constants.Level = int.Parse (m.Groups [2].Value);
			}
			Engine.LoadScene (rest);
			break;
		case "wait":
			// Runs for the given seconds and returns without the extra steps below.
			Engine.Run (Number (rest));
			return null;
		case "show":
			return Show ();
		case "prefs":
			return string.Join ("\n", PlayerPrefs.All ().Select (kv => kv.Key + " = " + Convert.ToString (kv.Value, CultureInfo.InvariantCulture)));
		case "quit":
			// Saves, then sets the flag that Main's loop checks.
			PlayerPrefs.Save ();
			Engine.quit = true;
			return null;
		default:
			return "unknown command: " + verb;
		}
		// A scene that loads in this frame gets its Start before the next command, as on screen.
		int loads = Engine.loadCount;
		Engine.Step ();
		if (Engine.loadCount != loads) Engine.Step ();
		return null;
	}

	public static string Show ()
	{
		StringBuilder text = new StringBuilder ();
		text.AppendFormat (CultureInfo.InvariantCulture, "scene {0}  time {1:0.00}s  timeScale {2}", Engine.sceneName, Time.time, Time.timeScale);
		if (GameObject.Find ("iTween Camera Fade") != null) text.AppendFormat (CultureInfo.InvariantCulture, "  camera fade {0:0.##}", iTween.cameraFade);
		text.AppendLine ();
		foreach (GameObject g in Engine.Active ()) text.AppendLine (Path (g) + Details (g));
		foreach (string item in Engine.gui) text.AppendLine ("gui " + item);
		return text.ToString ().TrimEnd ();
	}

	static string Path (GameObject g)
	{
		// Joins names from the root down, as in Canvas/Wallet/CashText.
		return g.transform.parent == null ? g.name : Path (g.transform.parent.gameObject) + "/" + g.name;
	}

	static string Details (GameObject g)
	{
		List<string> d = new List<string> ();
		Text label = g.GetComponent<Text> ();
		// The label's colour is printed only when its green part is below 1.
		if (label != null) d.Add ("\"" + label.text + "\"" + (label.color.g < 1 ? " " + label.color : ""));
		Slider slider = g.GetComponent<Slider> ();
		if (slider != null) d.Add (string.Format (CultureInfo.InvariantCulture, "slider {0:0.##} [{1:0.##}..{2:0.##}]", slider.value, slider.minValue, slider.maxValue));
		Image image = g.GetComponent<Image> ();
		if (image != null) d.Add (string.Format (CultureInfo.InvariantCulture, "fill {0:0.##}", image.fillAmount));
		if (g.GetComponent<Button> () != null) d.Add ("[button]");
		Animation anim = g.GetComponent<Animation> ();
		if (anim != null && anim.last != null)
			d.Add ("anim " + anim.last.name + (anim.last.speed < 0 ? " backward" : " forward") + (anim.last.playing ? " playing" : " done"));
		Animator animator = g.GetComponent<Animator> ();
		if (animator != null) d.AddRange (animator.bools.Select (b => b.Key + "=" + b.Value));
		foreach (AudioSource audio in g.GetComponents<AudioSource> ().Where (a => a.isPlaying))
			d.Add (string.Format (CultureInfo.InvariantCulture, "audio {0} playing, volume {1:0.##}", audio.clip == null ? "" : audio.clip.name, audio.volume));
		// Position and rotation are printed only for roots and for objects with a Collider or
		// SliderMenu. A zero position and a rotation with w of 0.99999 or more are left out.
		if (g.transform.parent == null || g.GetComponent<Collider> () != null || g.GetComponent<SliderMenu> () != null) {
			if (g.transform.position.sqrMagnitude > 0) d.Add ("at " + g.transform.position);
			if (g.transform.rotation.w < 0.99999f) d.Add ("rotation " + g.transform.eulerAngles);
		}
		Renderer renderer = g.GetComponent<Renderer> ();
		if (renderer != null && renderer.sharedMaterial != null) d.AddRange (renderer.sharedMaterial.vectors.Select (v => v.Key + " " + v.Value));
		// A non-empty result starts with two spaces to separate it from the path.
		return d.Count == 0 ? "" : "  " + string.Join ("  ", d);
	}
}

public static class Program
{
	public static void Main ()
	{
		Game.Launch ();
		Console.WriteLine ("MainMenu loaded. Commands: click, slide, key, gui, send, move, load, wait, show, prefs, quit.");
		string line;
		// Stops on quit or end of input, and skips blank lines and lines starting with '#'.
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			if (line.Trim ().Length == 0 || line.StartsWith ("#")) continue;
			string output = Game.Do (line);
			if (output != null) Console.WriteLine (output);
		}
		// Saves on end of input; quit has already saved.
		if (!Engine.quit) PlayerPrefs.Save ();
	}
}
