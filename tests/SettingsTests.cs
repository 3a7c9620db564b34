/*
 * Opens each settings sub-panel and goes back, checks that saved sound values are applied late and
 * re-saved by the controls, and that picking a language stores it and relabels the menu. Each
 * sub-panel slides in while the settings panel slides aside, and going back reverses both and
 * restores the "setting" screen name.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SettingsTests : GameTest
{
	[Theory]
	[InlineData ("Language", "LanguageSelectionBackButton", "LanguageDialogue", "language")]
	[InlineData ("Audio", "SoundSettingBackButton", "AudioDialogue", "audio")]
	[InlineData ("About", "AboutBgBackButton", "AboutBg", "about")]
	[InlineData ("Help", "HelpBgBackButton", "HelpBg", "help")]
	[InlineData ("Credit", "CreditBgBackButton", "CreditBg", "credit")]
	public void SettingsPanelsOpenAndGoBack (string open, string back, string panel, string scene)
	{
		Do ("click Setting", "wait 0.5", "click " + open);
		Assert.Equal (scene, MenuScript.selectedScene);
		Assert.Equal ("GenericAnimLeft 1", Anim (panel));
		Assert.Equal ("GenericAnimCentretoLeft 1", Anim ("SettingBg"));
		Do ("click " + back);
		Assert.Equal ("setting", MenuScript.selectedScene);
		Assert.Equal ("GenericAnimLeft -1", Anim (panel));
		Assert.Equal ("GenericAnimCentretoLeft -1", Anim ("SettingBg"));
	}

	[Fact]
	public void SavedSoundIsAppliedAfterTwoSecondsAndTheControlsSaveIt ()
	{
		// The saved music volume is applied only after about two seconds: the music is not playing
		// at 1.9 seconds, and it plays at volume 0.3 by 2.1.
		PlayerPrefs.SetFloat (Constants.musicValue, 0.3f);
		Do ("wait 1.9");
		Assert.False (Get<AudioSource> ("MenuMusic").isPlaying);
		Do ("wait 0.2");
		Assert.Equal (0.3f, Get<AudioSource> ("MenuMusic").volume);
		Assert.True (Get<AudioSource> ("MenuMusic").isPlaying);
		Assert.Null (Find ("MusicOffButton"));
		// The sound slider writes soundValue and the button-sound volume together. Each music or
		// sound button stores 0 or 1 in its key and shows the opposite button.
		Do ("slide SoundSlider 0.9");
		Assert.Equal (0.9f, PlayerPrefs.GetFloat (Constants.soundValue));
		Assert.Equal (0.9f, Get<AudioSource> ("ButtonSound").volume);
		Do ("click MusicOnButton");
		Assert.Equal (0, Pref (Constants.musicOn));
		Assert.False (Get<AudioSource> ("MenuMusic").isPlaying);
		Assert.NotNull (Find ("MusicOffButton"));
		Do ("click MusicOffButton", "click SoundOnButton");
		Assert.Equal (1, Pref (Constants.musicOn));
		Assert.True (Get<AudioSource> ("MenuMusic").isPlaying);
		Assert.Equal (0, Pref (Constants.soundOn));
		Assert.NotNull (Find ("SoundOffButton"));
	}

	[Fact]
	public void ChoosingAFlagSavesTheLanguageAndTheButtonsRefillTheLabels ()
	{
		Do ("click FlagChinese");
		// The chosen flag hides its first child, and the other flag shows its own. MissionTitle
		// changes at once, while PlayText and ExitText change only after the Chinese button is
		// pressed.
		Assert.Equal (1, Pref ("Langauge"));
		Assert.Equal (1, Constants.language);
		Assert.False (Find ("FlagChinese").transform.GetChild (0).gameObject.activeSelf);
		Assert.True (Find ("FlagEnglish").transform.GetChild (0).gameObject.activeSelf);
		Assert.Equal ("選擇任務", TextOf ("MissionTitle"));
		Do ("click Chinese");
		Assert.Equal ("開始", TextOf ("PlayText"));
		Assert.Equal ("退出", Engine.All ().First (g => g.name == "ExitText").GetComponent<UnityEngine.UI.Text> ().text);
		Do ("click English", "click FlagEnglish");
		Assert.Equal ("PLAY", TextOf ("PlayText"));
		Assert.Equal ("SELECT MISSION", TextOf ("MissionTitle"));
		// Because the test ends on English, language is 0 after the menu reloads.
		Do ("load MainMenu");
		Assert.Equal (0, Constants.language);
	}
}
