/*
 * Walks the mission-selection and weapon shops. Choosing a mode slides its panel in and enables
 * only that mode's gun strip, and story mode passes from the sniper panel to assault. Buy popups
 * show prices, charge the saved balance and mark the weapon as owned. A balance that cannot cover
 * the price opens the exchange store instead. Strip positions are compared to one decimal place.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest
{
	[Fact]
	public void MissionButtonsSlideTheirPanelAndEnableTheirStrip ()
	{
		// Assault enables only its own strip. Going back restores missionselection, and Sniper
		// then sets Constants.selectedMission.
		Do ("click Play", "wait 1", "click Assault");
		Assert.Equal ("assault", MenuScript.selectedScene);
		Assert.Equal ("GenericAnimLeft 1", Anim ("AssaultSelectionBg"));
		Assert.True (Get<SliderMenu> ("AssaultStrip").enabled);
		Assert.False (Get<SliderMenu> ("SniperStrip").enabled);
		Do ("click SelectionBackButton");
		Assert.Equal ("GenericAnimLeft -1", Anim ("AssaultSelectionBg"));
		Assert.Equal ("missionselection", MenuScript.selectedScene);
		Do ("click Sniper");
		Assert.Equal ("sniper", Constants.selectedMission);
		Assert.True (Get<SliderMenu> ("SniperStrip").enabled);
		Assert.Equal ("GenericAnimLeft 1", Anim ("SniperSelectionBg"));
	}

	[Fact]
	public void StoryModeSwitchesFromTheSniperPanelToAssaultAndBack ()
	{
		// After StoryNext the sniper strip is at -960 by 0.1 seconds, and by 0.9 seconds the menu
		// has switched to assault. The store back button here also clears story mode and returns
		// the sniper strip to 0.
		Do ("click Play", "wait 1", "click Story", "click StoryNext", "wait 0.1");
		Assert.True (MenuScript.isStoryMode);
		Assert.Equal (-960, Find ("SniperStrip").transform.localPosition.x, 1);
		Do ("wait 0.8");
		Assert.Equal ("assault", MenuScript.selectedScene);
		Assert.True (Get<SliderMenu> ("AssaultStrip").enabled);
		Assert.Equal ("GenericAnimLeft 1", Anim ("AssaultSelectionBg"));
		Do ("click ConsumeableStoreBackButton");
		Assert.Equal ("GenericAnimLeft -1", Anim ("AssaultSelectionBg"));
		Assert.Equal ("GenericAnimCentretoLeft -1", Anim ("MissionSelectionBg"));
		Assert.False (MenuScript.isStoryMode);
		Assert.Equal ("missionselection", MenuScript.selectedScene);
		Do ("wait 1", "click Sniper", "wait 0.1");
		Assert.Equal (0, Find ("SniperStrip").transform.localPosition.x, 1);
	}

	[Fact]
	public void SniperShopSelectsShowsPricesAndBuysWithGems ()
	{
		// Gems are preset to 25. Buying accuracyL96 with gems costs 10, leaving 15, and stores 1
		// in its key. Selecting it moves SELECTED from slot 0 to slot 2 and sets selectedSniper to
		// 2.
		PlayerPrefs.SetInt (Constants.totalGems, 25);
		Do ("click Play", "wait 1", "click Sniper", "wait 3.1");
		Assert.NotNull (Find ("SelectSniperM107"));
		Assert.Null (Find ("SelectaccuracyL96"));
		Assert.Equal ("SELECTED", Get<SniperSelection> ("SniperSelectionBg").selectionText [0].text);
		Do ("click BuySniperM200");
		Assert.Equal ("BuyPopupAnim 1", Anim ("SniperBuyPopup"));
		Assert.Equal ("3000", Get<SniperSelection> ("SniperSelectionBg").cashText.text);
		Assert.Null (Find ("SniperGemsRow"));
		Do ("click BuyaccuracyL96", "click SniperBuyGems");
		Assert.Equal (1, Pref (Constants.sniperAccuracyL96));
		Assert.Equal (15, Pref (Constants.totalGems));
		Assert.Equal ("BuyPopupAnim -1", Anim ("SniperBuyPopup"));
		Do ("click SelectaccuracyL96");
		Assert.Equal (2, Constants.selectedSniper);
		Assert.Equal ("SELECTED", Get<SniperSelection> ("SniperSelectionBg").selectionText [2].text);
		Assert.Equal ("SELECT", Get<SniperSelection> ("SniperSelectionBg").selectionText [0].text);
	}

	[Fact]
	public void AShortBalanceOpensTheConsumableStoreInstead ()
	{
		// The unsaved 1000 cash cannot pay for M14EBR, so nothing is bought or charged, and the
		// exchange store opens.
		Do ("click Play", "wait 1", "click Sniper", "click BuySniperM14EBR", "click SniperBuyCash");
		Assert.Equal (0, Pref (Constants.sniperM14EBR));
		Assert.Equal (1000, Pref (Constants.totalCash));
		Assert.True (MenuScript.storeOpen);
		Assert.Equal ("GenericAnimLeft 1", Anim ("ConsumeableStoreBg"));
	}

	[Fact]
	public void AssaultShopBuysWithCashAndPlayLoadsGamePlay ()
	{
		// With 5000 cash, AK47 costs 2000 and leaves 3000; selecting it sets selectedRifle to 6
		// before AssaultPlay loads GamePlay.
		PlayerPrefs.SetInt (Constants.totalCash, 5000);
		Do ("click Play", "wait 1", "click Assault", "wait 3.1");
		Assert.NotNull (Find ("SelectrifleM4"));
		Do ("click BuyrifleAK47", "click AssaultBuyCash", "click SelectrifleAK47");
		Assert.Equal (1, Pref (Constants.rifleAK47));
		Assert.Equal (3000, Pref (Constants.totalCash));
		Assert.Equal (6, Constants.selectedRifle);
		Do ("click AssaultPlay");
		Assert.Equal ("GamePlay", Engine.sceneName);
	}

	[Fact]
	public void WeaponStorePopupShowsAndStoresPricesAndHidesAZeroRow ()
	{
		// The StoreWeapon2 popup also stores its 5000 cash and 12 gem prices in Constants and
		// hides the gold row; StoreWeapon3 shows the gold row and hides the gems row.
		Do ("click Store", "click StoreWeapon2");
		Assert.Equal ("BuyPopupAnim 1", Anim ("StoreBuyPopup"));
		Assert.Equal ("5000", Get<BuyWeapons> ("StoreBg").cashText.text);
		Assert.Equal (5000, Constants.buyCashAmount);
		Assert.Equal (12, Constants.buyGemsAmount);
		Assert.Null (Find ("GoldRow"));
		Assert.NotNull (Find ("GemsRow"));
		Do ("click StoreWeapon3");
		Assert.NotNull (Find ("GoldRow"));
		Assert.Null (Find ("GemsRow"));
	}

	[Fact]
	public void StripMovesToKAndLabelsTurnWhiteOnTheWayBack ()
	{
		Do ("click Play", "wait 1", "click Sniper");
		// The label is turned red first, so a green channel of 1 after going back proves it was
		// reset. The store moves the strip to -800, and going back returns it to 0 and clears
		// ButtonClicked.
		Get<SliderMenu> ("SniperStrip").gunsName [1].color = new Color (1, 0, 0, 1);
		Do ("click ConsumeableStore");
		Assert.Equal (-800, Find ("SniperStrip").transform.localPosition.x, 1);
		Do ("click ConsumeableStoreBackButton");
		Assert.Equal (0, Find ("SniperStrip").transform.localPosition.x, 1);
		Assert.Equal (1, Get<SliderMenu> ("SniperStrip").gunsName [1].color.g);
		Assert.False (Get<SliderMenu> ("SniperStrip").ButtonClicked);
	}
}
