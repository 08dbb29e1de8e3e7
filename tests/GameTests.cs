/*
 * Tests the game's scripts through Program's scene builders and the stub player loop. The stubs
 * keep state in static fields and a PlayerPrefs file. For that reason the constructor resets all
 * of it and captures console output before each test, and parallel runs are off.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using EasyMobile;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	StringWriter output = new StringWriter();

	public GameTests()
	{
		// With no objects, Load disables the previous test's scene and drops its coroutines.
		PlayerLoop.Load();
		PlayerPrefs.DeleteAll();
		AdManager.Reset();
		GameServiceManager.initialized = false;
		IAPManager.paid = false;
		Application.loadedLevelName = null;
		Console.SetOut(output);
	}

	[Theory]
	[InlineData(1, 5)]
	[InlineData(0, 1)]
	public void SplashBarFillsOverTimerThenShowsMenu(float timer, int frames)
	{
		SplaceScreen splash = Program.BuildSplash(timer);
		for (int frame = 1; frame < frames; frame++)
		{
			// With a one-second timer the bar reads 0.25, 0.5, 0.75 and 1 across four frames, and
			// only the fifth frame sets the menu level; a zero timer switches on the first frame.
			Assert.Equal(frame / 4f, splash.fillerImg.fillAmount);
			PlayerLoop.Frame();
			Assert.Null(Application.loadedLevelName);
		}
		PlayerLoop.Frame();
		Assert.Equal("Scene_1_MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void BestScoresAreSavedAfterConnectionCheck()
	{
		GameServiceManager.ReportScore("Leaderboard_A", 120);
		GameServiceManager.ReportScore("Leaderboard_C", 80);
		Program.BuildSplash(1);
		// Nothing is saved before a frame has run; both best scores appear only after two frames.
		Assert.Equal(0, PlayerPrefs.GetInt(Tags.highestArcadeScore));
		PlayerLoop.Frame();
		PlayerLoop.Frame();
		Assert.Equal(120, PlayerPrefs.GetInt(Tags.highestArcadeScore));
		Assert.Equal(80, PlayerPrefs.GetInt(Tags.highestClassicScore));
		// No relax score was reported, so that key stays unset and returns the -1 default.
		Assert.Equal(-1, PlayerPrefs.GetInt(Tags.highestRelaxScore, -1));
		Assert.Contains("leaderboard Leaderboard_R", output.ToString());
	}

	[Fact]
	public void BladeAndSoundChoicesAreShownSavedAndRestored()
	{
		UIManager menu = Program.BuildMenu();
		Assert.Equal("trail 0, mark 0, blade 0, volume offMusic, remove-ads shown", Program.State(menu));
		menu.gameObject.SendMessage("bladeBtnClick", 2);
		menu.gameObject.SendMessage("MuteAudio");
		Assert.Equal("trail 2, mark 2, blade 2, volume onMusic, remove-ads shown", Program.State(menu));
		Assert.Equal("trail 2, mark 2, blade 2, volume onMusic, remove-ads shown", Program.State(Program.BuildMenu()));
		menu.MuteAudio();
		Assert.Contains("volume offMusic", Program.State(menu));
	}

	[Fact]
	public void PaidPurchaseRemovesAdsOnce()
	{
		UIManager menu = Program.BuildMenu();
		Assert.Contains("Banner ad hidden", output.ToString());
		IAPManager.paid = true;
		menu.removeAd();
		menu.removeAd();
		Assert.True(AdManager.IsAdRemoved());
		Assert.Contains("remove-ads hidden", Program.State(menu));
		// The second removeAd must neither remove ads again nor log the removal twice.
		Assert.Single(Regex.Matches(output.ToString(), "Ads removed"));
		Assert.Single(Regex.Matches(output.ToString(), "Ads were removed"));
		Assert.Contains("remove-ads hidden", Program.State(Program.BuildMenu()));
	}

	[Fact]
	public void UnpaidPurchaseLeavesAdsAndButton()
	{
		UIManager menu = Program.BuildMenu();
		menu.removeAd();
		Assert.False(AdManager.IsAdRemoved());
		Assert.Contains("remove-ads shown", Program.State(menu));
	}

	[Fact]
	public void DisabledMenuDropsPurchaseHandler()
	{
		UIManager menu = Program.BuildMenu();
		// Unloading sends OnDisable to the menu, and the paid purchase after that must not remove
		// ads.
		PlayerLoop.Load();
		IAPManager.paid = true;
		menu.removeAd();
		Assert.False(AdManager.IsAdRemoved());
	}

	[Theory]
	[InlineData("LoadLevel", "Loading scene 1")]
	[InlineData("RateUs", "OpenURL https://play.google.com/store/apps/details?id=com.example.game&hl=en")]
	[InlineData("shareIt", "Share: https://play.google.com/store/apps/details?id=com.example.game\n")]
	[InlineData("quiteapp", "Quit")]
	public void MenuButtonsPlayRateShareAndQuit(string click, string printed)
	{
		Program.BuildMenu().gameObject.SendMessage(click);
		Assert.Contains(printed, output.ToString());
	}
}
