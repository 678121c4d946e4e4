/*
 * Plays the start scenes through scripted commands such as click, press, release, wait, key and
 * load, then checks the recorded lines, the current scene, object state and saved preferences. The
 * first test follows a plane pick from PlaneSelection through LevelSelection into a loaded
 * activity. The next tests cover navigating back, the language menu and how the sound setting
 * carries into a fresh run after Engine.Reset. The last two check when UI buttons fire and how
 * ButtonRepositionXX shifts x.
 */
using PRIDALIN;
using UnityEngine;
using Xunit;

/// <summary>The start program with the HomeScreen, PlaneSelection and LevelSelection scenes.</summary>
public class StartTests : WorldTest
{
	/// <summary>A new install: the activity list creates LevelPlayed, and an activity loaded from it flies the picked plane.</summary>
	[Fact]
	public void PickingAPlaneShowsItOnceAndAnActivityFliesIt()
	{
		Scenes.Start("PlaneSelection");
		// Plane3 is clicked; the short wait lets the tap sound and particles get recorded.
		Run("click Plane3", "wait 0.1");
		Assert.Contains("sound Button_AudioSource buttonTap", Lines);
		Assert.Contains("particles tapParticles", Lines);
		// The tap particles sit two units in front of the clicked plane on z.
		Assert.True(Position("tapParticles") == Position("Plane3") + new Vector3(0, 0, -2));
		// Plane3 is stored as 2, so planeSelected counts planes from zero.
		Assert.Equal(2, PlaneSelectionScript.planeSelected);
		// One pick turns off the colliders of all five planes, so no later click can change the
		// choice.
		for (int i = 1; i <= 5; i++) Assert.False(Engine.FindAny("Plane" + i).GetComponent<Collider>().enabled);

		Lines.Clear();
		Run("click Plane1", "wait 1.3");
		// The click on Plane1 records nothing and leaves the index at 2.
		Assert.Empty(Lines);
		Assert.Equal(2, PlaneSelectionScript.planeSelected);
		Run("wait 0.2");
		// The switch to LevelSelection comes after 1.3 seconds and by 1.5 seconds from the click.
		Assert.Equal(new[] { "scene LevelSelection" }, Lines);
		Run("load PuzzleDrive");
		// On a new install, loading PuzzleDrive creates LevelPlayed with the value 1.
		Assert.Equal(1, PlayerPrefs.GetInt("LevelPlayed"));
		// Only AirPlane2 is active, matching planeSelected 2.
		for (int i = 0; i < 5; i++) Assert.Equal(i == 2, Engine.FindAny("AirPlane" + i).activeSelf);
	}

	[Fact]
	public void BackAndEscapeGoHomeTheLanguageButtonShowsTheMenuAndMoreStandsShown()
	{
		Scenes.Start("PlaneSelection");
		Assert.False(Engine.FindAny("PRIDALINMultiLanguageMenu").activeSelf);
		Run("wait 0.5");
		// After half a second the More button has reached its fixed resting position.
		Assert.True(Position("MoreBtn") == new Vector3(4.48f, 4.23f, -0.61f));
		Run("click LocaliztionBtn");
		Assert.True(Engine.FindAny("PRIDALINMultiLanguageMenu").activeSelf);
		// A clicked button shrinks to 0.9 and is back to full size 0.1 seconds later.
		Assert.True(Engine.FindAny("LocaliztionBtn").transform.localScale == new Vector3(0.9f, 0.9f, 1));
		Run("wait 0.1");
		Assert.True(Engine.FindAny("LocaliztionBtn").transform.localScale == Vector3.one);

		Run("wait 2.5", "click BackBtn");
		Assert.Equal("HomeScreen", Engine.CurrentScene);
		// The sound manager instance still exists after the scene change.
		Assert.NotNull(SoundManager._Instance);
		Engine.LoadScene("PlaneSelection");
		// Escape in PlaneSelection goes home just as the back button does.
		Run("key Escape");
		Assert.Equal("HomeScreen", Engine.CurrentScene);
	}

	[Fact]
	public void TheSoundSettingIsSavedAndANewRunStartsFromIt()
	{
		Scenes.Start("PlaneSelection");
		Assert.True(SoundManager._Instance.SoundON);
		// A new run starts with sound on, and sound_is is saved as 1.
		Assert.Equal(1, PlayerPrefs.GetInt("sound_is"));
		SoundManager._Instance.Action_Sound_btn();
		Assert.Equal(0, AudioListener.volume);

		// Reset starts a fresh run, but the saved sound_is value carries over, so the new run
		// starts muted.
		Engine.Reset();
		Scenes.Start("PlaneSelection");
		Assert.False(SoundManager._Instance.SoundON);
		Assert.Equal(0, AudioListener.volume);
		SoundManager._Instance.Action_Sound_btn();
		Assert.Equal(1, AudioListener.volume);
		// Switching sound back on sets the volume to 1 and plays the background music.
		Assert.Contains("sound BG_AudioSource backgroundMusic", Lines);
		Engine.Reset();
		Scenes.Start("HomeScreen");
		Assert.True(SoundManager._Instance.SoundON);
	}

	[Fact]
	public void UIButtonsFireOnlyWhenTheyStayedPutAndInputIsOn()
	{
		Scenes.Start("PlaneSelection");
		// A press held for 0.2 seconds before release does not fire the back button.
		Run("wait 1.6", "press BackBtn", "wait 0.2", "release");
		Assert.Equal("PlaneSelection", Engine.CurrentScene);

		// While InputX is disabled a click on BackBtn is ignored.
		InputX.enabled = false;
		Run("wait 1", "click BackBtn");
		Assert.Equal("PlaneSelection", Engine.CurrentScene);
		InputX.enabled = true;
		Run("press BackBtn");
		// While held, a pressed button grows to 1.2, and it fires on release.
		Assert.True(Engine.FindAny("BackBtn").transform.localScale == new Vector3(1.2f, 1.2f, 1));
		Run("release");
		Assert.Equal("HomeScreen", Engine.CurrentScene);
	}

	[Fact]
	public void ButtonRepositionMovesXByTheScreenAspect()
	{
		GameObject button = new GameObject("button");
		button.transform.localPosition = new Vector3(3, 1, 0);
		ButtonRepositionXX reposition = button.AddComponent<ButtonRepositionXX>();
		reposition.Reposition = true;
		reposition.Reference_Aspect = 1;
		Run("wait 0.02");
		// With Reference_Aspect 1 under the test screen, x goes from 3 to 4, which is a factor of
		// 4/3, while y is left alone.
		Assert.Equal(4, button.transform.localPosition.x, 3);
		Assert.Equal(1, button.transform.localPosition.y);
	}
}
