/*
 * Plays the BurningPlane jump, a door click followed by a second door click, and checks the
 * sounds, object visibility, camera end position, saved progress and scene change along the way. A
 * second test checks that the setting button is disabled for half a second after a press and that
 * Escape stops the fire sound without saving progress.
 */
using UnityEngine;
using Xunit;

/// <summary>The burning-plane parachute jump (OpenDoor, CloudManager, Handindication).</summary>
public class BurningPlaneTests : WorldTest
{
	[Fact]
	public void TheJumpSavesTheBoyAndReturnsToTheList()
	{
		Start("BurningPlane", ("LevelPlayed", 5));
		Run("wait 2.1");
		Assert.Contains("sound Fx_AudioSource Fire_sound", Lines);
		// The fire sound is looping while the plane burns; the later check expects the loop to be
		// off about a second after completion.
		Assert.True(SoundManager._Instance.Fx_AudioSource.loop);
		Assert.False(Engine.FindAny("handIndication").activeSelf);
		Run("click doorOpen", "wait 3.5");
		Assert.Contains("sound Vocal_AudioSource OpenDoorandComeOut_vocal", Lines);

		// The first click only leads to the vocal prompt 3.5 s later; this second click is the one
		// that hides doorOpen and starts the jump.
		Run("click doorOpen");
		Assert.False(Engine.FindAny("doorOpen").activeSelf);
		Run("wait 2.05");
		Assert.Contains("sound Fx_AudioSource ParachuteOpen_sound", Lines);
		Assert.False(Engine.FindAny("plane").activeSelf);
		Run("wait 3.1");
		// The camera ends its descent at y -29; == here is Unity's approximate Vector3 comparison.
		Assert.True(Position("Main Camera") == new Vector3(0.2f, -29, -10));
		Assert.Contains("particles completionparticle", Lines);
		// Saved progress goes from 5 to 11, and the scene changes only about two seconds after
		// this point.
		Assert.Equal(11, PlayerPrefs.GetInt("LevelPlayed"));
		Run("wait 1");
		Assert.False(SoundManager._Instance.Fx_AudioSource.loop);
		Assert.Equal("BurningPlane", Engine.CurrentScene);
		Run("wait 1");
		Assert.Equal("LevelSelection", Engine.CurrentScene);
	}

	[Fact]
	public void EscapeStopsTheFireAndTheSettingButtonRestsHalfASecond()
	{
		Start("BurningPlane", ("LevelPlayed", 12));
		Run("wait 2.1", "click SettingBtn");
		// The collider is turned off right after the press and is back on 0.5 s later.
		Assert.False(Engine.FindAny("SettingBtn").GetComponent<Collider>().enabled);
		Run("wait 0.5");
		Assert.True(Engine.FindAny("SettingBtn").GetComponent<Collider>().enabled);
		Run("key Escape");
		Assert.False(SoundManager._Instance.Fx_AudioSource.isPlaying);
		// Escape scrolls the level list to entry 11 and keeps the saved value of 12.
		Assert.Equal(11, LevelScreenScript.ScrollId);
		Assert.Equal("LevelSelection", Engine.CurrentScene);
		Assert.Equal(12, PlayerPrefs.GetInt("LevelPlayed"));
	}
}
