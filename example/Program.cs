// Does the engine's part: builds the splash and menu scenes' objects, runs frames and passes clicks in.
using System;
using System.Linq;
using EasyMobile;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reports each command-line argument of the form name=score to the game service. It then loads a
/// splash scene with a two-second timer and runs frames until the splash switches the level to the
/// main menu, and builds the menu scene. After that, each input line becomes a message to the menu
/// object, followed by one frame and a printed state line. This repeats until input ends or
/// Application.Quit has run.
/// </summary>
public static class Program
{
	static void Main(string[] args)
	{
		foreach (string arg in args)
		{
			string[] score = arg.Split('=');
			// An argument with no '=' or with a non-numeric score throws here; Leaderboard_A=120
			// reports 120.
			GameServiceManager.ReportScore(score[0], long.Parse(score[1]));
		}
		SplaceScreen splash = BuildSplash(2);
		while (Application.loadedLevelName != "Scene_1_MainMenu")
		{
			PlayerLoop.Frame();
			Console.WriteLine("Loading " + splash.fillerImg.fillAmount);
		}
		UIManager menu = BuildMenu();
		Console.WriteLine(State(menu));
		string line;
		while (!Application.hasQuit && (line = Console.ReadLine()) != null)
		{
			string[] click = line.Split(' ');
			// A line such as "bladeBtnClick 2" calls bladeBtnClick(2), while a single word passes
			// null, so the method is called with no arguments.
			menu.gameObject.SendMessage(click[0], click.Length > 1 ? int.Parse(click[1]) : null);
			PlayerLoop.Frame();
			Console.WriteLine(State(menu));
		}
	}

	public static SplaceScreen BuildSplash(float timer)
	{
		SplaceScreen splash = new GameObject().AddComponent<SplaceScreen>();
		splash.timer = timer;
		splash.fillerImg = new GameObject().AddComponent<Image>();
		PlayerLoop.Load(splash.gameObject);
		return splash;
	}

	public static UIManager BuildMenu()
	{
		UIManager menu = new GameObject().AddComponent<UIManager>();
		menu.trailImg = Objects();
		menu.selectTrailImg = Objects();
		menu.objectFollow = new GameObject().AddComponent<ObjectFollow>();
		menu.objectFollow.trails = Objects();
		menu.VolumeBtn = new GameObject().AddComponent<Button>();
		menu.VolumeBtn.gameObject.AddComponent<Image>();
		menu.onMusic = new Sprite { name = "onMusic" };
		menu.offMusic = new Sprite { name = "offMusic" };
		menu.removeBtn = new GameObject();
		PlayerLoop.Load(menu.gameObject, menu.objectFollow.gameObject);
		return menu;
	}

	public static string State(UIManager menu)
	{
		return "trail " + Shown(menu.trailImg) + ", mark " + Shown(menu.selectTrailImg) + ", blade " + Shown(menu.objectFollow.trails)
			+ ", volume " + menu.VolumeBtn.GetComponent<Image>().sprite.name + ", remove-ads " + (menu.removeBtn.activeSelf ? "shown" : "hidden");
	}

	static GameObject[] Objects() { return Enumerable.Range(0, 3).Select(i => new GameObject()).ToArray(); }

	/// <summary>
	/// Gives the index of the first active object, or -1 when every one is hidden.
	/// </summary>
	static int Shown(GameObject[] objects) { return Array.FindIndex(objects, o => o.activeSelf); }
}
