/*
 * Plays the AirportCare scene through scripted input steps and checks its results through
 * AirportCare.ProgressID, PlayerPrefs and the current scene name. The first test completes the
 * five tool tasks in order, each adding exactly one to ProgressID, then the panel clicks and the
 * photo capture, and expects LevelPlayed to go from 4 to 6 before the scene returns to
 * LevelSelection. The second test checks that a tool dropped away from its target returns home,
 * and that Escape closes an open songs panel before a second Escape leaves the scene.
 */
using UnityEngine;
using Xunit;

/// <summary>Airport cleaning (AirportCare with PRIDALINDrag2D and WebCamManager).</summary>
public class AirportCareTests : WorldTest
{
	/// <summary>
	/// Looked up again on every access rather than stored, so it always returns the instance in the
	/// scene that is currently loaded.
	/// </summary>
	static AirportCare Care { get { return Object.FindObjectOfType<AirportCare>(); } }

	[Fact]
	public void TheFiveToolTasksThenThePhotoFinishTheLevel()
	{
		Start("AirportCare", ("LevelPlayed", 4));
		// This first wipe must happen before dirtPile can be dragged, because dirtPile's collider
		// is enabled only after it.
		Run("wait 0.5", "press Obj1", "move -4,-2", "move 4,-2", "release");
		Assert.True(Engine.FindAny("dirtPile").GetComponent<Collider>().enabled);
		Run("press dirtPile", "move 4.5,-4.5", "release", "wait 1.1");
		Assert.Equal(1, Care.ProgressID);
		// The waits between tasks cover the gap after each task before the next tool responds to
		// input.
		Run("wait 4", "press Obj3", "move -3,0", "move -1,0.5", "move 1,0", "release");
		Assert.Equal(2, Care.ProgressID);
		Run("wait 5", "drag Obj2 3,2", "wait 2", "click Song2");
		Assert.Contains("sound BG_AudioSource extraGameBG1", Lines);
		Run("click CloseBtn");
		Assert.Equal(3, Care.ProgressID);
		Run("wait 5", "drag Obj4 -4,2.5", "wait 1.2", "drag wheel0 -1.095,0.95", "drag wheel1 -1.878,0.267", "drag wheel2 -1.539,-0.566",
			"drag wheel3 -0.681,-0.22", "drag wheel4 -0.115,0.66", "wait 2.1");
		Assert.Equal(4, Care.ProgressID);
		Run("wait 5", "drag Obj5 0,2.5", "wait 1.2", "drag LEDPart0 -4,1", "drag LEDPart1 -2,1", "drag LEDPart2 0,1", "drag LEDPart3 2,1", "wait 2.1");
		Assert.Equal(5, Care.ProgressID);

		// Panel and sub-panel clicks alternate in this order; once they are done, WebCamTrans
		// shows the live texture named WebCamTexture, which changes to one named Photo after
		// CaptureCamera.
		Run("wait 10", "click PanelObj1", "click SubPanelObj2", "click PanelObj2", "click SubPanelObj3", "click PanelObj3", "click SubPanelObj1", "click PanelObj4");
		Assert.Equal("WebCamTexture", Engine.FindAny("WebCamTrans").GetComponent<Renderer>().material.mainTexture.name);
		Run("click CaptureCamera");
		Assert.Equal("Photo", Engine.FindAny("WebCamTrans").GetComponent<Renderer>().material.mainTexture.name);
		Run("click CloseBtnTicketView", "wait 1.1");
		Assert.Equal(6, PlayerPrefs.GetInt("LevelPlayed"));
		Run("wait 4");
		Assert.Equal("LevelSelection", Engine.CurrentScene);
	}

	[Fact]
	public void AToolDroppedAwaySnapsBackAndEscapeClosesTheTopViewFirst()
	{
		Start("AirportCare", ("LevelPlayed", 9));
		Run("wait 0.5", "drag Obj3 2,2");
		// Unity's Vector3 == compares approximately, so the snapped-back position only has to be
		// close to (-6, 0, -1), not exactly equal.
		Assert.True(Position("Obj3") == new Vector3(-6, 0, -1));
		Assert.True(Engine.FindAny("paintDirts2").activeSelf);
		Assert.Equal(0, Care.ProgressID);

		Run("drag Obj2 3,2", "wait 2");
		Assert.True(Engine.FindAny("songsPanel").activeSelf);
		Run("key Escape", "wait 1.1");
		Assert.False(Engine.FindAny("songsPanel").activeSelf);
		Assert.Equal("AirportCare", Engine.CurrentScene);
		Run("wait 4", "key Escape");
		Assert.Equal("LevelSelection", Engine.CurrentScene);
		// Leaving through Escape scrolls the level list to entry 5 and leaves the saved
		// LevelPlayed of 9 unchanged.
		Assert.Equal(5, LevelScreenScript.ScrollId);
		Assert.Equal(9, PlayerPrefs.GetInt("LevelPlayed"));
	}
}
