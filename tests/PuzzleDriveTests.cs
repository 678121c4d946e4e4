/*
 * Plays the PuzzleDrive run by sending GameScript the button message for each road box's expected
 * number, then checks the box textures, the progress bar, the win or crash screens and the saved
 * progress. A second test shows that the first unmatched box ends in a crash and tries both replay
 * and the menu button; a third covers the settings slide and the level button.
 */
using UnityEngine;
using Xunit;

/// <summary>The box-matching run (GameScript with PuzzleDriveScript).</summary>
public class PuzzleDriveTests : WorldTest
{
	static GameScript Game { get { return Object.FindObjectOfType<GameScript>(); } }

	/// <summary>
	/// Sends the button for the number the game expects at that box index.
	/// </summary>
	static void Match(int box)
	{
		Run("send GameScript Button_Box" + Game.BoxGetNumber[box]);
	}

	[Theory]
	[InlineData(5, 7)]
	[InlineData(9, 9)]
	public void MatchingEveryBoxWinsAndOnlyRaisesProgress(int saved, int after)
	{
		// The static plane choice is set before the scene starts, so AirPlane3 is shown instead of
		// AirPlane0.
		PlaneSelectionScript.planeSelected = 3;
		Start("PuzzleDrive", ("LevelPlayed", saved));
		Assert.True(Engine.FindAny("AirPlane3").activeSelf);
		Assert.False(Engine.FindAny("AirPlane0").activeSelf);
		Run("wait 9.4");
		// By 9.4 s MovableObject has moved past its starting x of about -1.16.
		Assert.True(Position("MovableObject").x > -1.16f);

		// (n + 1) % 3 never equals a non-negative n, so this button is always wrong (n = 2 gives
		// 0), and box 0 keeps its AvailableBoxImage texture.
		Run("send GameScript Button_Box" + (Game.BoxGetNumber[0] + 1) % 3);
		Assert.Equal("AvailableBoxImage" + Game.BoxGetNumber[0], Engine.FindAny("AllRoadBoxArray0").GetComponent<Renderer>().material.mainTexture.name);
		for (int box = 0; box < 10; box++)
		{
			Match(box);
			Assert.Equal("FitBoxImage" + Game.BoxGetNumber[box], Engine.FindAny("AllRoadBoxArray" + box).GetComponent<Renderer>().material.mainTexture.name);
			// Only the gap after the first box is 0.5 s; the others are two seconds.
			Run("wait " + (box == 0 ? "0.5" : "2"));
		}
		Assert.Equal(1f, Engine.FindAny("MainProgressBar").GetComponent<Renderer>().material.GetFloat("_CutOff"));
		Run("wait 5");
		Assert.Contains("Level Sucess", Lines);
		Assert.True(Engine.FindAny("levelCompleted").activeSelf);
		Assert.True(Engine.FindAny("GameOverMenu").activeSelf);
		// Progress only rises: 5 becomes 7, while 9 stays 9.
		Assert.Equal(after, PlayerPrefs.GetInt("LevelPlayed"));
	}

	[Fact]
	public void AnUnmatchedBoxCrashesAndReplayOrMenuFollow()
	{
		Start("PuzzleDrive", ("LevelPlayed", 5));
		Run("wait 9.4");
		// Only the first box is matched; the crash comes within 3.5 s and the menu one second
		// after the failure screen.
		Match(0);
		Run("wait 3.5");
		Assert.Contains("sound Fx_AudioSource planeCrash", Lines);
		Assert.True(Engine.FindAny("levelFailed").activeSelf);
		Assert.False(Engine.FindAny("GameOverMenu").activeSelf);
		Run("wait 1");
		Assert.True(Engine.FindAny("GameOverMenu").activeSelf);
		Assert.Equal(5, PlayerPrefs.GetInt("LevelPlayed"));

		Run("send GameScript Button_ReplayButton");
		// Replay puts MovableObject back at its start position and box 0 back to available, and
		// hides the menu.
		Assert.True(Position("MovableObject") == new Vector3(-1.163639f, 1.775967f, -0.8710938f));
		Assert.False(Engine.FindAny("GameOverMenu").activeSelf);
		Assert.Equal("AvailableBoxImage" + Game.BoxGetNumber[0], Engine.FindAny("AllRoadBoxArray0").GetComponent<Renderer>().material.mainTexture.name);
		Run("send GameScript Button_MenuButton");
		Assert.Equal("LevelSelection", Engine.CurrentScene);
	}

	[Fact]
	public void TheLevelButtonScrollsTheListAndSettingsSlideThePanels()
	{
		Start("PuzzleDrive", ("LevelPlayed", 5));
		Run("click SettingBtn", "wait 1.2");
		// Checked on localPosition, 1.2 s after the click, with the settings panel at y 4.11.
		Assert.Equal(4.11f, Engine.FindAny("settingPanel2").transform.localPosition.y);
		Run("click LevelBtn");
		Assert.Equal("LevelSelection", Engine.CurrentScene);
		// The level button scrolls the level list to entry 7.
		Assert.Equal(7, LevelScreenScript.ScrollId);
	}
}
