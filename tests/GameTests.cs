/*
 * Drives the game through the example's Engine: each test clears saved values, sets saved coins,
 * starts a new Engine in the main menu, types the same commands a player would and then checks
 * GUIManager's panels and texts, PlayerPrefs, the gun's counts and the lines written to the
 * console. Tests run one at a time because the console, PlayerPrefs, Time and every static
 * Instance are shared by the whole process.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts the game in the example's scene on saved values of its own and taps buttons.
public class GameTests
{
	/// <summary>
	/// Every console line of this test lands here, so tests can match the LoadLevel:, Play:, Stop:
	/// and ad lines.
	/// </summary>
	readonly StringWriter output = new StringWriter ();

	public GameTests ()
	{
		Console.SetOut (output);
		// The new dictionary also skips the lazy read of playerprefs.txt, so a test sees only the
		// values it sets.
		PlayerPrefs.DeleteAll ();
	}

	/// <summary>
	/// Coins are saved before the Engine is built because ScoreManager's Awake reads Totalcoins
	/// during the first Load.
	/// </summary>
	static Engine Play (int coins, params string[] commands)
	{
		PlayerPrefs.SetInt ("Totalcoins", coins);
		Engine game = new Engine ();
		foreach (string command in commands)
			game.Command (command);
		return game;
	}

	static T Field<T> (Engine game, string name)
	{
		return (T) typeof (GUIManager).GetField (name).GetValue (game.gui);
	}

	[Theory]
	[InlineData (1, "FillgameOverObj", "zombieinvated")]
	[InlineData (2, "KillgameOverObj", "killallies")]
	public void GameOverShowsItsPanelSavesCoinsAndRecordsBestKillsOnlyWhenBeaten (int what, string panel, string texts)
	{
		// 9 kills don't beat the saved 10, so bestkills stays 10; the later 11 beats it and shows
		// on the records screen.
		PlayerPrefs.SetInt ("bestkills", 10);
		Engine game = Play (0, "OnStartMission", "totalCoins=500", "currentKills=9", "what=" + what, "GameOver");
		GunHanddle.Gun gun = GunHanddle.instance.CurrentGun;
		Assert.True (Field<GameObject> (game, panel).activeSelf);
		// Each text's name is a prefix followed by the panel's suffix, for example "GameOvercoins"
		// + "zombieinvated".
		Assert.Equal (new[] { "500", "9", gun.Clip.ToString (), gun.Magazine.ToString () },
			new[] { "GameOvercoins", "GameOverKills", "GameOverClips", "GameOverMagazine" }.Select (text => Field<Text> (game, text + texts).text));
		Assert.Equal ((500, 10), (PlayerPrefs.GetInt ("Totalcoins"), PlayerPrefs.GetInt ("bestkills")));
		game.Command ("currentKills=11");
		game.Command ("GameOver");
		game.Command ("escape");
		game.Command ("OnRecords");
		Assert.Equal (("11", "500"), (game.gui.KillOnRecord.text, game.gui.CoinOnRecord.text));
	}

	[Fact]
	public void PlayingShowsTheHudAndShootFiresReloadsAndStopsWhenEmpty ()
	{
		Engine game = Play (300, "currentKills=4", "StartLevel", "onShoot");
		GunHanddle.Gun gun = GunHanddle.instance.CurrentGun;
		int magazines = gun.Magazine;
		Assert.True (game.gui.gameHUDObj.activeSelf);
		// One shot from a full clip leaves ClipSize - 1, e.g. 4 of 5 for the first gun.
		Assert.Equal (gun.ClipSize - 1, gun.Clip);
		Assert.Equal (new[] { "4", "300", gun.Clip.ToString (), magazines.ToString () },
			new[] { game.gui.Kills, game.gui.Ingamecoins, game.gui.inGamebullets, game.gui.inGameMagazine }.Select (text => text.text));
		// An empty clip takes the reload path: the clip refills to ClipSize and one magazine is
		// used; with both at zero nothing changes.
		gun.Clip = 0;
		game.Command ("onShoot");
		Assert.Equal ((gun.ClipSize, magazines - 1), (gun.Clip, gun.Magazine));
		gun.Clip = gun.Magazine = 0;
		game.Command ("onShoot");
		Assert.Equal ((0, 0), (gun.Clip, gun.Magazine));
	}

	[Fact]
	public void TheGameSceneUsesTheGunSavedAsCurrentGun ()
	{
		// Index 2 is the third gun; after EquipGun1 the newly loaded scene's Awake picks guns[0]
		// instead.
		PlayerPrefs.SetInt ("CurrentGun", 2);
		Engine game = Play (0, "OnStartMission");
		Assert.Same (GunHanddle.instance.guns [2], GunHanddle.instance.CurrentGun);
		game.Command ("OnQuitInGame");
		game.Command ("OnPlay");
		game.Command ("EquipGun1");
		game.Command ("OnStartMission");
		Assert.Same (GunHanddle.instance.guns [0], GunHanddle.instance.CurrentGun);
	}

	[Fact]
	public void MenuShowsTheSavedCoinsEscapeTogglesTheQuitPanelAndOnQuitQuits ()
	{
		Engine game = Play (7000);
		Assert.Equal ("7000", game.gui.MainMenuCoins.text);
		game.Command ("escape");
		Assert.Equal ((true, false), (game.gui.quitObj.activeSelf, game.gui.mainMenuObj.activeSelf));
		game.Command ("escape");
		Assert.Equal ((false, true), (game.gui.quitObj.activeSelf, game.gui.mainMenuObj.activeSelf));
		game.Command ("OnQuit");
		Assert.True (game.quit);
		// OnQuit ends the run through Application.Quit and the quitting event, and the saved coins
		// stay 7000.
		Assert.Equal (7000, PlayerPrefs.GetInt ("Totalcoins"));
	}

	[Fact]
	public void MissionRestartAndLeavingTheGameLoadTheirScenes ()
	{
		Engine game = Play (100, "OnStartMission", "OnRestart", "totalCoins=250", "OnQuitInGame");
		// OnStartMission loads HeliScene, OnRestart myScene and OnQuitInGame the menu; the 250
		// coins set in the game are saved and shown by the reloaded menu.
		Assert.Equal (new[] { "LoadLevel: HeliScene", "LoadLevel: myScene", "LoadLevel: main menui" },
			output.ToString ().Split ('\n').Where (line => line.StartsWith ("LoadLevel:")));
		Assert.Equal ((250, "250"), (PlayerPrefs.GetInt ("Totalcoins"), game.gui.MainMenuCoins.text));
	}

	[Theory]
	[InlineData ("OnHowToPlay", "howToPlayObj")]
	[InlineData ("OnOptions", "OptionsObj")]
	[InlineData ("OnRecords", "RecordObj")]
	[InlineData ("OnStore", "StoreObj")]
	[InlineData ("onWeaponsScreen", "WeaponsObj")]
	[InlineData ("onWeaponsScreen onNext", "Weapons2Obj")]
	public void MenuScreensShowTheirPanelAndEscapeOrBackReturnToTheMenu (string buttons, string panel)
	{
		Engine game = Play (0);
		// Each screen is opened twice, left first by escape and then by BackTOMenu; a screen may
		// need two taps, as "onWeaponsScreen onNext".
		foreach (string back in new[] { "escape", "BackTOMenu" })
		{
			foreach (string button in buttons.Split (' '))
				game.Command (button);
			Assert.True (Field<GameObject> (game, panel).activeSelf);
			game.Command (back);
			Assert.Equal ((false, true), (Field<GameObject> (game, panel).activeSelf, game.gui.mainMenuObj.activeSelf));
			Assert.Equal (GameManager.MainStates.MENU, GameManager.Instance.mainstate);
		}
	}

	[Fact]
	public void OptionsShowTiltAsChosenOnlyWhenControlsIsZero ()
	{
		Engine game = Play (0, "OnOptions");
		// With no saved Controls, Touch shows as chosen; after OnTilt saves 0 and the screen
		// reopens Tilt shows, and OnTOuch saves 1 and switches at once.
		Assert.Equal ((false, true), (game.gui.TiltButton.activeSelf, game.gui.TouchButton.activeSelf));
		game.Command ("OnTilt");
		game.Command ("escape");
		game.Command ("OnOptions");
		Assert.Equal ((0, true, false), (PlayerPrefs.GetInt ("Controls"), game.gui.TiltButton.activeSelf, game.gui.TouchButton.activeSelf));
		game.Command ("OnTOuch");
		Assert.Equal ((1, false, true), (PlayerPrefs.GetInt ("Controls"), game.gui.TiltButton.activeSelf, game.gui.TouchButton.activeSelf));
	}

	[Fact]
	public void OutsideLinksReachThePhone ()
	{
		Play (0, "MoreApps", "share", "FreeCoinsAds");
		// Each button plays the click before its call; MoreApps opens a developer page and share
		// sends an app's details link.
		Assert.Matches ("Play: click\nOpenURL: https://play.google.com/store/apps/developer\\?id=\\w+\nPlay: click\nShareURL: .+ https://play.google.com/store/apps/details\\?id=\\S+\nPlay: click\n", output.ToString ());
	}

	[Theory]
	[InlineData ("OnPlay", "Gun1Obj", "huntingcoins")]
	[InlineData ("OnHunting", "Gun1Obj", "huntingcoins")]
	[InlineData ("OnModern", "Gun2Obj", "Moderncoins")]
	[InlineData ("OnDelta", "Gun3Obj", "Deltacoins")]
	[InlineData ("OnVictor", "Gun4Obj", "Victorcoins")]
	public void GunScreensShowTheirPanelAndThePlayersCoins (string button, string panel, string coins)
	{
		Engine game = Play (1234, button);
		Assert.Equal ((true, false), (Field<GameObject> (game, panel).activeSelf, game.gui.mainMenuObj.activeSelf));
		Assert.Equal ("1234", Field<Text> (game, coins).text);
		game.Command ("escape");
		Assert.Equal ((false, true), (Field<GameObject> (game, panel).activeSelf, game.gui.mainMenuObj.activeSelf));
	}

	[Theory]
	[InlineData ("BuyModern", 5000, "Modern", "MSG1Lock")]
	[InlineData ("BuyDelta", 10000, "Delta", "D414G1Lock")]
	[InlineData ("BuyVictor", 15000, "Victor", "V576GLock")]
	public void BuyingTakesThePriceAndOneCoinLessFails (string button, int price, string gun, string badge)
	{
		// One coin short, e.g. 4999 for BuyModern, shows the fail panel and leaves lock, coins,
		// buy button and badge as they were; exactly the price brings both coin counts to 0,
		// unlocks the gun and hides button and badge.
		Engine game = Play (price - 1, "OnStore", button);
		Assert.True (Field<GameObject> (game, gun + "Fail").activeSelf);
		Assert.Equal ((0, price - 1, price - 1), (PlayerPrefs.GetInt (gun + "Lock"), ScoreManager.Instance.totalCoins, PlayerPrefs.GetInt ("Totalcoins")));
		Assert.True (Field<GameObject> (game, "buy" + gun).activeSelf && Field<GameObject> (game, badge).activeSelf);
		game.Command ("totalCoins=" + price);
		game.Command (button);
		Assert.True (Field<GameObject> (game, gun + "Success").activeSelf);
		Assert.Equal ((1, 0, 0), (PlayerPrefs.GetInt (gun + "Lock"), ScoreManager.Instance.totalCoins, PlayerPrefs.GetInt ("Totalcoins")));
		Assert.False (Field<GameObject> (game, "buy" + gun).activeSelf || Field<GameObject> (game, badge).activeSelf);
	}

	[Theory]
	[InlineData ("OnModern", "EquipGun2", "Modern", 1)]
	[InlineData ("OnDelta", "EquipGun3", "Delta", 2)]
	[InlineData ("OnVictor", "EquipGun4", "Victor", 3)]
	public void ALockedGunShowsItsPopupForAWhileAndABoughtOneIsEquipped (string screen, string button, string gun, int index)
	{
		Engine game = Play (0, screen, button);
		GameObject popup = Field<GameObject> (game, "notpurchased" + gun);
		// A locked gun shows its popup and leaves CurrentGun at 0.
		Assert.Equal ((true, 0), (popup.activeSelf, PlayerPrefs.GetInt ("CurrentGun")));
		// The popup is hidden by a delayed call that falls due between these two waits.
		game.Command ("wait 1.2");
		Assert.True (popup.activeSelf);
		game.Command ("wait 0.2");
		Assert.False (popup.activeSelf);
		// Once the gun is unlocked, equipping saves its index, 1 to 3, and returns to the menu.
		PlayerPrefs.SetInt (gun + "Lock", 1);
		game.Command (button);
		Assert.Equal ((index, true), (PlayerPrefs.GetInt ("CurrentGun"), game.gui.mainMenuObj.activeSelf));
	}

	[Theory]
	[InlineData ("OnPause", "OnResume")]
	[InlineData ("OnPause1", "escape")]
	public void PauseSilencesTheGameAndResumeBringsItBack (string pause, string resume)
	{
		// Pausing mutes every effect and the music and stops enemy firing; resuming unmutes them
		// at volume 1 and starts firing again.
		Engine game = Play (300, "OnStartMission", "currentKills=4", "onShoot", pause);
		GunHanddle.Gun gun = GunHanddle.instance.CurrentGun;
		Assert.Equal ((true, false), (game.gui.pauseObj.activeSelf, game.gui.gameHUDObj.activeSelf));
		Assert.Equal (new[] { "4", gun.Clip.ToString (), gun.Magazine.ToString (), "300" },
			new[] { game.gui.inPauseKills, game.gui.inPauseBullets, game.gui.inPauseMaganize, game.gui.Pausecoins }.Select (text => text.text));
		Assert.All (game.sound.s1.Concat (game.sound.m1), source => Assert.True (source.mute));
		Assert.Contains ("Stop: enemyFiring\n", output.ToString ());
		game.Command (resume);
		Assert.Equal ((false, true), (game.gui.pauseObj.activeSelf, game.gui.gameHUDObj.activeSelf));
		Assert.All (game.sound.s1.Concat (game.sound.m1), source => Assert.Equal ((false, 1f), (source.mute, source.volume)));
		Assert.Contains ("Play: enemyFiring\n", output.ToString ());
	}

	[Fact]
	public void GameOverWithAnyOtherWhatOnlySavesTheCoinsAndAsksForAnAd ()
	{
		// A what of 3 opens no game over panel: the state stays GAME and the HUD stays shown, but
		// coins are saved and an ad is asked for within a second.
		Engine game = Play (0, "OnStartMission", "totalCoins=500", "what=3", "GameOver", "wait 1");
		Assert.Equal ((GameManager.MainStates.GAME, true), (GameManager.Instance.mainstate, game.gui.gameHUDObj.activeSelf));
		Assert.Equal (500, PlayerPrefs.GetInt ("Totalcoins"));
		Assert.Contains ("AdMob_Unity_Heyzap:", output.ToString ());
	}

	[Theory]
	[InlineData ("OnHowToPlay")]
	[InlineData ("OnOptions")]
	[InlineData ("OnRecords")]
	[InlineData ("OnStore")]
	[InlineData ("onWeaponsScreen")]
	[InlineData ("OnPause")]
	[InlineData ("escape")]
	public void ScreensAskForAnAdOnceTheDelayHasPassed (string button)
	{
		Engine game = Play (0, button);
		// Nothing is asked for on the tap's own frame; the ad's delayed call falls due within the
		// next second of game time.
		Assert.DoesNotContain ("AdMob_Unity_Heyzap:", output.ToString ());
		game.Command ("wait 1");
		Assert.Contains ("AdMob_Unity_Heyzap:", output.ToString ());
	}
}
