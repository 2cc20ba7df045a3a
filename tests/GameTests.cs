// One short test a job: each loads a scene from the example's scene list and plays it with the
// player's commands, so the scripts of src/ run as the program joins them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// Collects everything written to the console, including what the stub prints in place of
	/// sounds, links and quitting.
	/// </summary>
	readonly StringWriter printed = new StringWriter();

	/// <summary>
	/// xUnit builds a new instance for each test, but the prefs, scenes, objects and GUI lists are
	/// static. Tests therefore run one at a time, and each starts with empty prefs and a fresh
	/// writer.
	/// </summary>
	public GameTests()
	{
		PlayerPrefs.ints.Clear();
		Console.SetOut(printed);
	}

	// Plays the commands and returns what they printed.
	string Play(params string[] commands)
	{
		// Clears earlier output, so the text returned is only what these commands printed, not
		// what Start printed.
		printed.GetStringBuilder().Clear();
		foreach (string command in commands)
			Example.Command(command);
		return printed.ToString();
	}

	static GameObject Find(string name)
	{
		return PlayerLoop.objects.Find(o => o.name == name);
	}

	static IEnumerable<GameObject> Canvases()
	{
		// Lower-casing lets both Truckcanvas and CarCanvas match.
		return PlayerLoop.objects.Where(o => o.name.ToLower().EndsWith("canvas"));
	}

	[Fact]
	public void MainMenuPlaysOpensAddressesAndAsksBeforeQuitting()
	{
		Example.Start(0);
		string shown = Play("click More", "click Rate", "key Escape", "key Escape");
		Assert.Contains("Opens https://play.google.com/store/apps/developer", shown);
		Assert.Contains("Opens https://play.google.com/store/apps/details", shown);
		Assert.False(Find("MainMnu").activeSelf);
		Assert.True(Find("QuitMnu").activeSelf);
		Play("click No");
		Assert.True(Find("MainMnu").activeSelf);
		Assert.False(Find("QuitMnu").activeSelf);
		// quit stays true after this, because Start doesn't reset it. The test still goes on,
		// since only Main's loop reads quit.
		Assert.Contains("Quits", Play("key Escape", "click Yes"));
		Assert.True(PlayerLoop.quit);
		Play("click No", "click Play");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void LevelPickerUnlocksSavedProgressPagesAndLoads()
	{
		PlayerPrefs.SetInt("LevelsCompleted1", 1);
		Example.Start(1);
		// Previous from the first page shows Levels2. Level3 is still locked with one level saved,
		// so the click loads nothing and the scene stays 1.
		Play("click Previous", "click Level3");
		Assert.True(Find("Levels2").activeSelf);
		Assert.Equal(1, Application.loadedLevel);
		Play("click Next");
		Assert.True(Find("Levels1").activeSelf);
		Play("click Next", "click Previous");
		Assert.True(Find("Levels1").activeSelf);
		Assert.False(Find("Levels2").activeSelf);
		// Level2 is index 3 in the example's scene list: MainMenu 0, LevelSelection 1, then Level1
		// to Level4 as 2 to 5.
		string shown = Play("click Level2");
		Assert.Equal(3, Application.loadedLevel);
		Assert.Contains("Plays sound clickSound", shown);
		Assert.Contains("Loading indicator shows, style Large", shown);

		// With Sound set to 0, the click sound must not be printed.
		PlayerPrefs.SetInt("Sound", 0);
		PlayerPrefs.SetInt("LevelsCompleted1", 4);
		Example.Start(1);
		Assert.All(PlayerLoop.objects.Select(o => o.GetComponent<Button>()).Where(b => b != null), b => Assert.True(b.interactable));
		Assert.DoesNotContain("Plays sound", Play("click Level1"));
		Assert.Equal(2, Application.loadedLevel);
		Example.Start(1);
		Play("key Escape");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Theory]
	[InlineData(4)] // GameController
	[InlineData(2)] // GameController1
	public void PauseMenuStopsTimeAndResumesRestartsOrLeaves(int level)
	{
		Example.Start(level);
		Play("click pause");
		Assert.Equal(0f, Time.timeScale);
		Assert.All(Canvases().Append(Find("TruckAudio")), o => Assert.False(o.activeSelf));
		Assert.False(Find("Controller").GetComponent<AudioSource>().enabled);
		Assert.Contains("resume", GUI.buttons);
		Play("click resume");
		Assert.Equal(1f, Time.timeScale);
		Assert.All(Canvases().Append(Find("TruckAudio")), o => Assert.True(o.activeSelf));
		Assert.True(Find("Controller").GetComponent<AudioSource>().enabled);
		Assert.DoesNotContain("resume", GUI.buttons);
		// Escape while paused has to undo everything pause did.
		Play("click pause", "key Escape");
		Assert.Equal(1f, Time.timeScale);
		Assert.All(Canvases().Append(Find("TruckAudio")), o => Assert.True(o.activeSelf));
		Assert.True(Find("Controller").GetComponent<AudioSource>().enabled);
		GameObject controller = Find("Controller");
		Play("click pause", "click restart");
		// Restart reloads the scene, which builds a new Controller object.
		Assert.NotSame(controller, Find("Controller"));
		Assert.Equal(level, Application.loadedLevel);
		Assert.Equal(1f, Time.timeScale);
		Play("click pause", "click menu");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1f, Time.timeScale);
	}

	[Theory]
	[InlineData(4, "Car15")] // Gameover
	[InlineData(2, "Truck")] // Gameover1
	public void ObstacleHitShowsGameOverTwoSecondsLater(int level, string tag)
	{
		Example.Start(level);
		// A Car9 tag must not count as a crash even after three seconds.
		Play("hit Obstacle Car9", "wait 3");
		Assert.Equal(0, PlayerPrefs.GetInt("gameover_ads"));
		Assert.DoesNotContain("restart", GUI.buttons);
		Play("hit Obstacle " + tag);
		Assert.Equal(1, PlayerPrefs.GetInt("gameover_ads"));
		// The hit ran two frames, 0.2 s, and this wait runs 16 frames, so 1.8 s have passed and no
		// restart button is drawn. "wait 0.2" then runs three frames, bringing the total to 2.1 s.
		Play("wait 1.5");
		Assert.DoesNotContain("restart", GUI.buttons);
		Play("wait 0.2");
		Assert.Contains("restart", GUI.buttons);
		Assert.Equal(0f, Time.timeScale);
		Assert.All(Canvases(), o => Assert.False(o.activeSelf));
		Play("click restart");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0, PlayerPrefs.GetInt("gameover_ads"));
		Assert.All(Canvases(), o => Assert.True(o.activeSelf));
	}

	[Theory]
	[InlineData(4, 0, 3)] // Level_Clear
	[InlineData(3, 5, 5)] // Level_Clear1, a higher saved value stays
	public void TruckAtFinishClearsLevelAndSavesProgress(int level, int saved, int expected)
	{
		PlayerPrefs.SetInt("LevelsCompleted1", saved);
		Example.Start(level);
		// Hitting Finish with Car15 must not clear the level.
		Play("hit Finish Car15", "wait 2");
		Assert.Equal(0, PlayerPrefs.GetInt("level_ads"));
		Assert.DoesNotContain("next", GUI.buttons);
		Play("hit Finish Truck");
		Assert.Equal(1, PlayerPrefs.GetInt("level_ads"));
		Assert.DoesNotContain("next", GUI.buttons);
		// The Truck hit ran 0.2 s and this wait runs 9 frames, so 1.1 s have passed when next
		// appears. "wait 1" adds 11 frames, 2.2 s in all, by which time timeScale is 0.
		Play("wait 0.8");
		Assert.Contains("next", GUI.buttons);
		// Scene 4 stores 3 when nothing was saved, while a saved 5 above that is kept.
		Assert.Equal(expected, PlayerPrefs.GetInt("LevelsCompleted1"));
		Assert.Equal(1f, Time.timeScale);
		Assert.All(Canvases(), o => Assert.False(o.activeSelf));
		Play("wait 1");
		Assert.Equal(0f, Time.timeScale);
		Play("click next");
		Assert.Equal(level + 1, Application.loadedLevel);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void DestroyerLogsPlanesOnly()
	{
		Example.Start(2);
		Assert.DoesNotContain("Trigger", Play("hit Destroyer Truck"));
		// Of the two tags tried, only plane makes the Destroyer print its log line.
		Assert.Contains("Trigger Enetr", Play("hit Destroyer plane"));
	}
}
