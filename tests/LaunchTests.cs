/*
 * Checks that the first launch writes the default wallet, settings, owned weapons and story
 * progress, and that a later launch keeps changed cash.
 */
using UnityEngine;
using Xunit;

public class LaunchTests : GameTest
{
	[Fact]
	public void FirstLaunchWritesDefaultsAndALaterLaunchKeepsTheWallet ()
	{
		Assert.Equal (1000, Pref (Constants.totalCash));
		Assert.Equal (5, Pref (Constants.totalCoins));
		Assert.Equal (3, Pref (Constants.totalGems));
		Assert.Equal (0.5f, PlayerPrefs.GetFloat (Constants.musicValue));
		Assert.Equal (1, Pref (Constants.soundOn));
		Assert.Equal (1, Pref (Constants.rifleM4));
		Assert.Equal (1, Pref (Constants.sniperM107));
		Assert.Equal (0, Pref (Constants.sniperM200));
		Assert.Equal (1, Pref (Constants.lastCompleteLevelStory));

		PlayerPrefs.SetInt (Constants.totalCash, 250);
		// The relaunch reads the saved 250 and shows it, not the default 1000.
		Do ("quit");
		Game.Launch ();
		Assert.Equal (250, Pref (Constants.totalCash));
		Assert.Equal ("250", TextOf ("CashText"));
	}
}
