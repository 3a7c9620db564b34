/*
 * Runs the main menu and checks its navigation through the animation state of each panel, plus the
 * saved wallet values, the exit dialog and the exchange store. Each Anim string pairs a clip name
 * with 1 or -1: 1 when a panel slides in, and -1 for the same clip played back on leaving. The
 * exchange tests preset a balance, press a store button and compare both balances with a fixed
 * table.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void WalletCountersShowTheSavedValues ()
	{
		// Only gems are preset; the cash of 1000 and coins of 5 are the values present with
		// nothing saved.
		PlayerPrefs.SetInt (Constants.totalGems, 42);
		Do ("wait 0.1");
		Assert.Equal ("1000", TextOf ("CashText"));
		Assert.Equal ("5", TextOf ("CoinsText"));
		Assert.Equal ("42", TextOf ("GemsText"));
	}

	[Fact]
	public void PlaySlidesMissionSelectionInAndBackReversesIt ()
	{
		Do ("click Play", "wait 0.3");
		Assert.Equal ("MainMenuSlideLeftAnimation 1", Anim ("MainMenuBg"));
		Assert.Equal ("GenericAnimLeft 1", Anim ("MissionSelectionBg"));
		Do ("click MissionSelectionBackButton", "wait 0.3");
		Assert.Equal ("GenericAnimLeft -1", Anim ("MissionSelectionBg"));
		Assert.Equal ("MainMenuSlideLeftAnimation -1", Anim ("MainMenuBg"));
		Assert.Contains ("ad: show interstitialOnStart", output.ToString ());
	}

	[Fact]
	public void AfterAWonLevelTheMenuOpensOnMissionSelection ()
	{
		// A won level left in Constants makes the menu open directly on mission selection, with
		// BG2's Fadein flag set.
		Constants.gameComplete = true;
		Do ("load MainMenu", "wait 0.3");
		Assert.Equal ("missionselection", MenuScript.selectedScene);
		Assert.Equal ("GenericAnimLeft 1", Anim ("MissionSelectionBg"));
		Assert.True (Get<Animator> ("BG2").bools ["Fadein"]);
	}

	[Fact]
	public void EscapeOpensTheExitDialogNoClosesItYesQuits ()
	{
		Do ("key Escape");
		Assert.Equal ("GenericAnimLeft 1", Anim ("ExitDialogue"));
		Do ("click No");
		Assert.Equal ("GenericAnimLeft -1", Anim ("ExitDialogue"));
		Assert.False (Engine.quit);
		Do ("click Yes");
		Assert.True (Engine.quit);
		Assert.Contains ("Quit", output.ToString ());
	}

	[Fact]
	public void StoreAndSettingsOpenAndCloseWithAnInterstitial ()
	{
		Do ("click Store", "wait 0.1");
		Assert.Equal ("nonconsumeablestore", MenuScript.selectedScene);
		Assert.Equal ("GenericAnimLeft 1", Anim ("StoreBg"));
		Assert.Equal ("GenericBackButtonAnimationLeft 1", Anim ("StoreSelectionBackButton"));
		Do ("click StoreSelectionBackButton", "wait 0.3");
		Assert.Equal ("GenericAnimLeft -1", Anim ("StoreBg"));
		Assert.Equal ("MainMenuSlideLeftAnimation -1", Anim ("MainMenuBg"));
		Do ("click Setting", "wait 0.1");
		Assert.Equal ("setting", MenuScript.selectedScene);
		Assert.Equal ("GenericAnimLeft 1", Anim ("SettingBg"));
		Do ("click SettingSelectionBackButton");
		Assert.Equal ("GenericAnimLeft -1", Anim ("SettingBg"));
		// Three interstitialOnStart lines are required in all; the subtraction sets one aside,
		// leaving two for the two panels opened here.
		Assert.Equal (2, Regex.Matches (output.ToString (), "ad: show interstitialOnStart").Count - 1);
	}

	[Theory]
	[InlineData ("", "MainMenuBg", "MainMenuSlideLeftAnimation 1", "MainMenuSlideLeftAnimation -1")]
	[InlineData ("Setting", "SettingBg", "GenericAnimCentretoLeft 1", "GenericAnimCentretoLeft -1")]
	[InlineData ("Play", "MissionSelectionBg", "GenericAnimCentretoLeft 1", "GenericAnimCentretoLeft -1")]
	[InlineData ("Sniper", "SniperSelectionBg", "GenericAnimCentretoLeft 1", "GenericAnimCentretoLeft -1")]
	public void ConsumableStoreOpensOnceFromAScreenAndBackRestoresIt (string screen, string panel, string aside, string restored)
	{
		// The sniper panel is reached through Play first, and an empty screen name opens the store
		// from the main menu. The panel left behind slides aside with GenericAnimCentretoLeft,
		// except the main menu, which uses its own slide clip.
		if (screen == "Sniper") Do ("click Play", "wait 1");
		if (screen != "") Do ("click " + screen, "wait 1");
		Do ("click ConsumeableStore", "wait 0.5");
		Assert.Equal (aside, Anim (panel));
		Assert.Equal ("GenericAnimLeft 1", Anim ("ConsumeableStoreBg"));
		// A second press is ignored: its click sound does not start again.
		Do ("click ConsumeableStore", "wait 0.6");
		Assert.False (Get<AudioSource> ("ButtonSound").isPlaying);
		Do ("click ConsumeableStoreBackButton");
		Assert.Equal ("GenericAnimLeft -1", Anim ("ConsumeableStoreBg"));
		Assert.Equal (restored, Anim (panel));
		Assert.False (MenuScript.storeOpen);
	}

	[Fact]
	public void StoreTabsSwapPanelsAndTheShownTabDoesNothing ()
	{
		// A tab switch keeps the old panel for a moment: at 0.5 seconds both GoldStore and
		// CashStore exist, and by 1.1 seconds CashStore is gone. Clicking the tab already shown
		// changes nothing.
		Do ("click ConsumeableStore", "click Coins", "wait 0.5");
		Assert.NotNull (Find ("GoldStore"));
		Assert.NotNull (Find ("CashStore"));
		Do ("wait 0.6");
		Assert.Null (Find ("CashStore"));
		Do ("click Coins", "wait 1.1");
		Assert.NotNull (Find ("GoldStore"));
		Assert.Equal ("GenericAnimLeft 1", Anim ("GoldStore"));
		Do ("click Gems", "wait 1.1");
		Assert.Null (Find ("GoldStore"));
		Assert.NotNull (Find ("GemsStore"));
		// A tab switched back to within the second stays shown.
		Do ("click Cash", "wait 0.5", "click Gems", "wait 1.1");
		Assert.NotNull (Find ("GemsStore"));
		Assert.Null (Find ("CashStore"));
	}

	[Theory]
	[InlineData ("Coins60", 60, 1800)]
	[InlineData ("Coins90", 90, 5000)]
	[InlineData ("Coins170", 170, 13000)]
	[InlineData ("Coins350", 350, 30000)]
	[InlineData ("Coins1000", 1000, 90000)]
	public void CoinsBuyCashByTheTable (string button, int coins, int cash)
	{
		// A balance of 1000 coins covers every price in the table. For example, Coins60 turns 60
		// coins into 1800 cash.
		PlayerPrefs.SetInt (Constants.totalCoins, 1000);
		Do ("click ConsumeableStore", "click " + button);
		Assert.Equal (1000 - coins, Pref (Constants.totalCoins));
		Assert.Equal (1000 + cash, Pref (Constants.totalCash));
	}

	[Theory]
	[InlineData ("Gems40", 40, 1000)]
	[InlineData ("Gems250", 250, 5000)]
	[InlineData ("Gems550", 550, 13000)]
	[InlineData ("Gems1300", 1300, 30000)]
	[InlineData ("Gems4100", 4100, 90000)]
	public void GemsBuyCoinsByTheTable (string button, int gems, int coins)
	{
		// A balance of 4100 gems exactly covers the dearest row, so Gems4100 leaves 0 gems. Coins
		// start from the unsaved 5.
		PlayerPrefs.SetInt (Constants.totalGems, 4100);
		Do ("click ConsumeableStore", "click Coins", "click " + button);
		Assert.Equal (4100 - gems, Pref (Constants.totalGems));
		Assert.Equal (5 + coins, Pref (Constants.totalCoins));
	}

	[Fact]
	public void AnExchangeIsRefusedWhenTheBalanceIsShort ()
	{
		// The unsaved 5 coins and 3 gems are below the smallest prices of 60 and 40, so both
		// exchanges are refused and no balance changes.
		Do ("click ConsumeableStore", "click Coins60");
		Assert.Equal (5, Pref (Constants.totalCoins));
		Assert.Equal (1000, Pref (Constants.totalCash));
		Do ("click Coins", "click Gems40");
		Assert.Equal (3, Pref (Constants.totalGems));
		Assert.Equal (5, Pref (Constants.totalCoins));
	}
}
