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
	readonly StringWriter output = new StringWriter ();

	public GameTests ()
	{
		Console.SetOut (output);
		PlayerPrefs.DeleteAll ();
	}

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
		PlayerPrefs.SetInt ("bestkills", 10);
		Engine game = Play (0, "OnStartMission", "totalCoins=500", "currentKills=9", "what=" + what, "GameOver");
		GunHanddle.Gun gun = GunHanddle.instance.CurrentGun;
		Assert.True (Field<GameObject> (game, panel).activeSelf);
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
		Assert.Equal (gun.ClipSize - 1, gun.Clip);
		Assert.Equal (new[] { "4", "300", gun.Clip.ToString (), magazines.ToString () },
			new[] { game.gui.Kills, game.gui.Ingamecoins, game.gui.inGamebullets, game.gui.inGameMagazine }.Select (text => text.text));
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
		PlayerPrefs.SetInt ("CurrentGun", 2);
		Engine game = Play (0, "OnStartMission");
		Assert.Same (GunHanddle.instance.guns [2], GunHanddle.instance.CurrentGun);
		game.Command ("OnQuitInGame");
		game.Command ("OnPlay");
		game.Command ("EquipGun1");
		game.Command ("OnStartMission");
		Assert.Same (GunHanddle.instance.guns [0], GunHanddle.instance.CurrentGun);
	}
}
