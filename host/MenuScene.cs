// The MainMenu scene, built in code in place of the engine's scene file: every object, name, tag,
// child and field that the menu scripts find or use, with placeholder texts and no art.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static class MenuScene
{
	/// <summary>
	/// Parallel tables: row i of sniperPrices holds cash, gold and gems for snipers [i]. The first
	/// gun costs 0 in all three, and a 0 in any column is passed on like any other price.
	/// </summary>
	static readonly string[] snipers = { "SniperM107", "SniperM200", "accuracyL96", "SniperSr25", "SniperM14EBR" };
	static readonly int[,] sniperPrices = { { 0, 0, 0 }, { 3000, 40, 0 }, { 6000, 80, 10 }, { 9000, 0, 20 }, { 12000, 150, 30 } };
	static readonly string[] rifles = { "rifleM4", "rifleAK47", "rifleMP5", "rifleMK17", "rifleAS50" };
	/// <summary>
	/// Same shape for rifles: rifleMK17, for example, is 7000 cash, 0 gold, 15 gems.
	/// </summary>
	static readonly int[,] riflePrices = { { 0, 0, 0 }, { 2000, 30, 0 }, { 4000, 60, 8 }, { 7000, 0, 15 }, { 10000, 120, 25 } };

	/// <summary>
	/// Every menu script lives on the one Canvas. Chained assignments below give several scripts
	/// the same panel or button, so a field reached through one script is the same object as in the
	/// others.
	/// </summary>
	public static void Create ()
	{
		GameObject canvas = Obj ("Canvas");
		canvas.Add<GamePreferances> ();
		MenuScript menu = canvas.Add<MenuScript> ();
		MissionSelection mission = canvas.Add<MissionSelection> ();
		LevelSelectionHandler levels = canvas.Add<LevelSelectionHandler> ();
		GameSetting setting = canvas.Add<GameSetting> ();
		SoundManager sound = canvas.Add<SoundManager> ();
		LanguageConvertor language = canvas.Add<LanguageConvertor> ();
		MyLocalizeScript localize = canvas.Add<MyLocalizeScript> ();

		// One click clip and one ButtonSound source serve every menu script, and later BuyWeapons
		// and GameStore as well.
		AudioClip click = Sound ("ButtonClick");
		AudioSource soundAS = Audio ("ButtonSound", canvas);
		AudioSource musicAS = Audio ("MenuMusic", canvas);
		musicAS.clip = Sound ("MenuTheme");
		musicAS.loop = true;
		menu.buttonSound = mission.buttonSound = levels.buttonSound = setting.buttonSound = sound.buttonSound = language.buttonSound = localize.buttonSound = click;
		menu.soundAS = mission.soundAS = levels.soundAS = setting.soundAS = sound.soundAS = language.soundAS = localize.soundAS = soundAS;
		// Only SoundManager holds the music source, and nothing here starts it playing.
		sound.musicAS = musicAS;

		menu.BG2 = Obj ("BG2", canvas);
		menu.BG2.Add<Animator> ();

		// Home screen.
		GameObject home = menu.mainMenuBg = menu.MainmenuBG = Panel ("MainMenuBg", canvas);
		// Each Label goes on its button's object, so the caption is that button's Text. The fourth
		// slot stays null until the ExitText label is made below.
		Text[] keyed = {
			Label ("PlayText", Btn ("Play", home, b => menu.PlayButtonPressed ()).gameObject, "PLAY"),
			Label ("StoreText", Btn ("Store", home, menu.StoreButtonPressed).gameObject, "STORE"),
			Label ("SettingText", Btn ("Setting", home, menu.SettingButtonPressed).gameObject, "SETTINGS"),
			null
		};
		Btn ("MoreApps", home, b => menu.moreApps ());

		// The three wallet labels start empty.
		GameObject bar = Obj ("Wallet", canvas);
		menu.totalCashText = Label ("CashText", bar, "");
		menu.totalCoinsText = Label ("CoinsText", bar, "");
		menu.totalGemsText = Label ("GemsText", bar, "");
		Btn ("ConsumeableStore", bar, b => menu.ConsumeableStoreButtonPress ());

		menu.exitDialogue = Panel ("ExitDialogue", canvas);
		keyed [3] = Label ("ExitText", menu.exitDialogue, "EXIT");
		Btn ("Yes", menu.exitDialogue, menu.ButtonExitPressed);
		Btn ("No", menu.exitDialogue, menu.ButtonExitPressed);
		// Assigned only after the fourth slot is filled, so localize gets all four texts.
		localize.text = keyed;

		// Mission selection.
		GameObject missions = menu.missionSelectionBg = mission.missionSelectionBg = levels.missionSelectionBg = Panel ("MissionSelectionBg", canvas);
		Label ("MissionTitle", missions, "").gameObject.Add<changeLanguageText> (c => c.textInLanguage = new[] { "SELECT MISSION", "選擇任務" });
		// The Sniper, Assault and Story buttons share mission.SelectMission, which receives the
		// pressed button.
		foreach (string mode in new[] { "Sniper", "Assault", "Story" })
			Btn (mode, missions, mission.SelectMission);
		// Back buttons are built animated, so they carry an Animation from Panel.
		menu.missionSelectionBackButton = mission.missionSelectionBackbutton =
			Btn ("MissionSelectionBackButton", canvas, b => menu.BackButtonMissionSelectionPressed (), true).gameObject;
		GameObject selectionBack = Btn ("SelectionBackButton", canvas, b => mission.SelectionBackButtonPressed (), true).gameObject;
		// One SelectionBackButton object is shared by three scripts.
		mission.SelectionBackbutton = levels.SelectionBackbutton = menu.sniperSelectionBackButton = selectionBack;

		// Weapon selection: sniper and assault panels, each with its strip, shop and popup.
		GameObject sniperBg = Panel ("SniperSelectionBg", canvas);
		SniperSelection sniperShop = sniperBg.Add<SniperSelection> ();
		GameObject sniperStrip = Obj ("SniperStrip", sniperBg);
		sniperStrip.Add<SliderMenu> ();
		// Popup creates the price labels and returns them through the out parameters straight into
		// the shop's three text fields.
		sniperShop.buyTextPopup = Popup ("Sniper", sniperBg, out sniperShop.cashText, out sniperShop.goldText, out sniperShop.gemsText,
			sniperShop.BuySniperGun, sniperShop.ClosePressed);
		// Snipers take ids 0..4. Rifles are built below with firstId 5, so they take 5..9.
		sniperShop.snipersButtons = Items (sniperStrip, snipers, sniperPrices, 0, out sniperShop.selectionText, sniperShop.SelectSniper,
			sniperShop.BuySniper, sniperShop.buyWeaponsCash, sniperShop.buyWeaponsGold, sniperShop.buyWeaponsGems);
		// The only button here with a tag, "next".
		Btn ("StoryNext", sniperBg, b => menu.NextButtonForStoryMode (), false, "next");
		Btn ("SniperNext", sniperBg, b => levels.NextButtonWeaponSelectionPressed ());
		menu.sniperSelectionBg = mission.sniperSelectionBg = levels.sniperSelectionBg = sniperBg;
		menu.sniperSliderScript = mission.sniperSliderScript = levels.sniperSliderScript = sniperStrip;

		// Starts inactive, while the sniper panel starts active.
		GameObject assaultBg = Panel ("AssaultSelectionBg", canvas, false);
		AssaultSelection assaultShop = assaultBg.Add<AssaultSelection> ();
		GameObject assaultStrip = Obj ("AssaultStrip", assaultBg);
		assaultStrip.Add<SliderMenu> ();
		assaultShop.buyTextPopup = Popup ("Assault", assaultBg, out assaultShop.cashText, out assaultShop.goldText, out assaultShop.gemsText,
			assaultShop.BuySniperGun, assaultShop.ClosePressed);
		assaultShop.assaultButtons = Items (assaultStrip, rifles, riflePrices, 5, out assaultShop.selectionText, assaultShop.SelectSniper,
			assaultShop.BuySniper, assaultShop.buyWeaponsCash, assaultShop.buyWeaponsGold, assaultShop.buyWeaponsGems);
		Btn ("AssaultNext", assaultBg, b => levels.NextButtonWeaponSelectionPressed ());
		Btn ("AssaultPlay", assaultBg, b => assaultShop.Play ());
		menu.assaultSelectionBg = mission.assaultSelectionBg = levels.assaultSelectionBg = assaultBg;
		menu.assaultSliderScript = mission.assaultSliderScript = levels.assaultSliderScript = assaultStrip;
		// Story mode reuses the sniper strip and panel rather than having its own.
		mission.storySliderScript = sniperStrip;
		mission.storySelectionBg = sniperBg;

		// Level selection, one panel a mode.
		levels.sniperLevelSelectionBg = LevelPanel ("Sniper", Constants.lastCompleteLevelSniper, canvas, levels);
		levels.assaultLevelSelectionBg = LevelPanel ("Assault", Constants.lastCompleteLevelRifle, canvas, levels);
		levels.storyLevelSelectionBg = LevelPanel ("Story", Constants.lastCompleteLevelStory, canvas, levels);
		levels.LevelSelectionBackButton = Btn ("LevelSelectionBackButton", canvas, b => levels.BackButtonPressed (), true).gameObject;
		levels.storeButonLevelSelection = Btn ("StoreLevelSelection", canvas, b => levels.StoreButtonPressedLevelSelection ()).gameObject;
		levels.BackButonStoreLevelSelection = Btn ("StoreLevelSelectionBackButton", canvas, b => levels.BackButtonPressed (), true).gameObject;
		levels.loadingImage = Obj ("LoadingImage", canvas);
		// The bar is an Image on a child of the loading image; levels holds the Image itself.
		levels.loadingBarImage = Obj ("LoadingBar", levels.loadingImage).Add<Image> ();

		// Weapon store (non-consumable) with the general price popup.
		GameObject store = menu.storeBg = levels.storeBg = Panel ("StoreBg", canvas, false);
		BuyWeapons buy = store.Add<BuyWeapons> ();
		buy.buttonSound = click;
		buy.soundAS = soundAS;
		buy.buyTextPopup = Panel ("StoreBuyPopup", store);
		buy.buyTextPopup.GetComponent<Animation> ().clip = Clip ("BuyPopupAnim");
		buy.cashText = Label ("Price", Obj ("CashRow", buy.buyTextPopup), "");
		buy.goldText = Label ("Price", Obj ("GoldRow", buy.buyTextPopup), "");
		buy.gemsText = Label ("Price", Obj ("GemsRow", buy.buyTextPopup), "");
		// Columns are cash, gold and gems for StoreWeapon1..3. The prices are copied into locals
		// inside the loop, so each click sends its own row: StoreWeapon2 sends 5000, 0, 12.
		int[,] storePrices = { { 1500, 20, 5 }, { 5000, 0, 12 }, { 8000, 90, 0 } };
		for (int i = 0; i < 3; i++) {
			int cash = storePrices [i, 0], gold = storePrices [i, 1], gems = storePrices [i, 2];
			Btn ("StoreWeapon" + (i + 1), store, b => { buy.buyWeaponsCash (cash); buy.buyWeaponsGold (gold); buy.buyWeaponsGems (gems); });
		}
		menu.storeSelectionBackButton = Btn ("StoreSelectionBackButton", canvas, menu.StoreButtonPressed, true).gameObject;

		// Settings and its sub-panels.
		GameObject settings = menu.settingBg = setting.settingDialogue = Panel ("SettingBg", canvas, false);
		Btn ("Language", settings, setting.SelectLanguage);
		Btn ("Audio", settings, setting.SelectLanguage);
		Btn ("About", settings, setting.About);
		Btn ("Help", settings, setting.Help);
		Btn ("Credit", settings, setting.Credits);
		menu.settingSelectionBackButton = setting.settingBackButton = Btn ("SettingSelectionBackButton", canvas, menu.SettingButtonPressed, true).gameObject;

		GameObject languages = menu.languageDialogue = setting.languageselectionDialogue = Panel ("LanguageDialogue", canvas);
		menu.languageDialogueBackButton = setting.languageSelectionBackButton = Btn ("LanguageSelectionBackButton", canvas, setting.SelectLanguage, true).gameObject;
		// Select with an index gives each flag its number (FlagEnglish 0, FlagChinese 1). ToArray
		// runs the lambda at once, so the buttons exist before flags is read.
		language.flags = new[] { "FlagEnglish", "FlagChinese" }.Select ((flag, i) => {
			GameObject f = Btn (flag, languages, b => language.SelectLanguage (i)).gameObject;
			Obj ("Shade", f);
			return f;
		}).ToArray ();
		// Both language buttons share localize.test, which receives the pressed button.
		Btn ("English", languages, localize.test);
		Btn ("Chinese", languages, localize.test);

		GameObject audio = menu.audioDialogueBG = setting.soundSettingDialogue = Panel ("AudioDialogue", canvas);
		menu.audioDialogueBackButton = setting.soundSettingBackButton = Btn ("SoundSettingBackButton", canvas, setting.SelectLanguage, true).gameObject;
		sound.musicSlider = Obj ("MusicSlider", audio).Add<Slider> ();
		// Both listeners ignore the value and pass the slider itself.
		sound.musicSlider.onValueChanged.AddListener (v => sound.MusicVolumeChange (sound.musicSlider));
		sound.soundSlider = Obj ("SoundSlider", audio).Add<Slider> ();
		sound.soundSlider.onValueChanged.AddListener (v => sound.SoundVolumeChange (sound.soundSlider));
		sound.musicOnButton = Btn ("MusicOnButton", audio, sound.Music).gameObject;
		sound.musicOffButton = Btn ("MusicOffButton", audio, sound.Music).gameObject;
		sound.soundOnButton = Btn ("SoundOnButton", audio, sound.Sound).gameObject;
		sound.soundOffButton = Btn ("SoundOffButton", audio, sound.Sound).gameObject;

		// Each back button calls the same setting method as the settings button that opens its
		// panel.
		menu.aboutDialogueBG = setting.aboutBg = Panel ("AboutBg", canvas);
		menu.aboutDialogueBackButton = setting.aboutBgBackButton = Btn ("AboutBgBackButton", canvas, setting.About, true).gameObject;
		menu.helpDialogueBG = setting.helpBg = Panel ("HelpBg", canvas);
		menu.helpDialogueBackButton = setting.helpBgBackButton = Btn ("HelpBgBackButton", canvas, setting.Help, true).gameObject;
		menu.creditDialogueBG = setting.creditBg = Panel ("CreditBg", canvas);
		menu.creditDialogueBackButton = setting.creditBgBackButton = Btn ("CreditBgBackButton", canvas, setting.Credits, true).gameObject;
		Label ("AboutText", menu.aboutDialogueBG, "").gameObject.Add<changeLanguageText> (c => c.textInLanguage = new[] { "A sniper and assault shooter.", "狙擊與突擊射擊遊戲。" });

		// Consumable store: cash, coins and gems panels with the exchange buttons.
		GameObject consumable = menu.consumeableStoreBg = Panel ("ConsumeableStoreBg", canvas, false);
		GameStore gameStore = consumable.Add<GameStore> ();
		gameStore.buttonSound = click;
		gameStore.soundAS = soundAS;
		gameStore.cashStore = Panel ("CashStore", consumable);
		gameStore.goldStore = Panel ("GoldStore", consumable, false);
		gameStore.gemsStore = Panel ("GemsStore", consumable, false);
		foreach (string tab in new[] { "Cash", "Coins", "Gems" })
			Btn (tab, consumable, gameStore.ConsumeableStoreButtons);
		// Coins buttons sit on cashStore and call buyCash; Gems buttons sit on goldStore and call
		// buyGold. Coins170, for example, calls buyCash (170).
		foreach (int coins in new[] { 60, 90, 170, 350, 1000 })
			Btn ("Coins" + coins, gameStore.cashStore, b => gameStore.buyCash (coins));
		foreach (int gems in new[] { 40, 250, 550, 1300, 4100 })
			Btn ("Gems" + gems, gameStore.goldStore, b => gameStore.buyGold (gems));
		menu.consumeableStoreBgBackButton = levels.storeBgBackButton =
			Btn ("ConsumeableStoreBackButton", canvas, b => menu.ConsumeableStoreBackButtonPress (), true).gameObject;
	}

	/// <summary>The weapons on a strip: each item's child 0 holds its buy button (locked), child 1 its
	/// select button, child 2 shows it owned; the strip's labels are the weapon names.</summary>
	static GameObject[] Items (GameObject strip, string[] guns, int[,] prices, int firstId, out Text[] selectionText,
		System.Action<int> select, System.Action<string> buy, System.Action<int> cashPrice, System.Action<int> goldPrice, System.Action<int> gemsPrice)
	{
		GameObject[] items = new GameObject[guns.Length];
		selectionText = new Text[guns.Length];
		SliderMenu slider = strip.GetComponent<SliderMenu> ();
		slider.gunsName = new Text[guns.Length];
		for (int i = 0; i < guns.Length; i++) {
			// With firstId 5, index 2 (rifleMP5) gets id 7 and row 2 of its table: 4000, 60, 8.
			// Copying into locals gives each click its own values.
			int id = firstId + i, cash = prices [i, 0], gold = prices [i, 1], gems = prices [i, 2];
			string gun = guns [i];
			GameObject item = items [i] = Obj ("Item" + gun, strip);
			// The buy button sits under the Locked child (child 0). It passes the gun name, then
			// the cash, gold and gems prices, in that order.
			Btn ("Buy" + gun, Obj ("Locked", item), b => { buy (gun); cashPrice (cash); goldPrice (gold); gemsPrice (gems); });
			// The select button's label is stored at the same index as its gun.
			selectionText [i] = Label ("Label", Btn ("Select" + gun, item, b => select (id)).gameObject, "SELECT");
			Obj ("Owned", item);
			// The Name label is made after Owned, so it is child 3, and it is also the strip's
			// gunsName entry.
			slider.gunsName [i] = Label ("Name", item, gun);
		}
		return items;
	}

	static GameObject Popup (string prefix, GameObject parent, out Text cash, out Text gold, out Text gems, System.Action<string> buy, System.Action close)
	{
		// Each row's button passes the currency in lower case ("cash", "gold", "gems"). The price
		// label on that button is what the out parameter returns.
		GameObject popup = Panel (prefix + "BuyPopup", parent);
		Text Row (string currency) {
			GameObject row = Obj (prefix + currency + "Row", popup);
			return Label ("Price", Btn (prefix + "Buy" + currency, row, b => buy (currency.ToLower ())).gameObject, "");
		}
		cash = Row ("Cash");
		gold = Row ("Gold");
		gems = Row ("Gems");
		Btn (prefix + "Close", popup, b => close ());
		return popup;
	}

	/// <summary>
	/// Builds five level buttons; each click calls levels.Play with its number, 1..5. FilledStars,
	/// COMPLETE and PLAY start inactive, while Lock starts active.
	/// </summary>
	static GameObject LevelPanel (string mode, string key, GameObject parent, LevelSelectionHandler levels)
	{
		GameObject panel = Panel (mode + "LevelSelectionBg", parent);
		LevelsLockUnLock locks = panel.Add<LevelsLockUnLock> ();
		locks.missionName = key;
		locks.Levels = new GameObject[5];
		for (int i = 0; i < 5; i++) {
			// Copied per iteration because a for loop's i is one variable: every closure would
			// otherwise see its final value, 5.
			int number = i + 1;
			GameObject level = locks.Levels [i] = Btn (mode + "Level" + number, panel, b => levels.Play (number)).gameObject;
			Obj ("FilledStars", level, false);
			Obj ("COMPLETE", level, false);
			Obj ("PLAY", level, false);
			Obj ("Lock", level);
		}
		return panel;
	}
}
