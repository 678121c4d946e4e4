/*
 * Plays MechanicScript's five tool tasks, wiping, replacing bolts and spraying, a third wipe-like
 * stroke, the sticker and the Top clicks, checking ProgressID after each and the saved progress at
 * the end. A second test checks that a tool dropped off target snaps back, a bolt not shown by the
 * hints stays put, and a repeated task does not count twice.
 */
using UnityEngine;
using Xunit;

/// <summary>The mechanic (MechanicScript with DragManagerVj).</summary>
public class MechanicTests : WorldTest
{
	static MechanicScript Mechanic { get { return Object.FindObjectOfType<MechanicScript>(); } }

	/// <summary>
	/// Presses Obj1 and passes it over three points with 0.4 s pauses, the stroke that completes
	/// the first task.
	/// </summary>
	static void Wipe()
	{
		Run("press Obj1", "move -2.5,0.5", "wait 0.4", "move -0.5,1.5", "wait 0.4", "move 1.5,0.5", "wait 0.4", "release", "wait 0.2");
	}

	/// <summary>
	/// Reads the number that follows the first seven characters of a hint bolt's material name and
	/// adds one to name the bolt to use; a trailing 2 gives PanelBolt3.
	/// </summary>
	static string Bolt(int hint)
	{
		return "PanelBolt" + (int.Parse(Engine.FindAny("topPanelBolts" + hint).GetComponent<Renderer>().sharedMaterial.name.Substring(7)) + 1);
	}

	[Fact]
	public void TheFiveToolsRepairThePlane()
	{
		Start("Mechanic", ("LevelPlayed", 4));
		Run("wait 0.5");
		Wipe();
		Assert.Equal(1, Mechanic.ProgressID);
		Run("wait 5", "drag Obj2 -0.5,3", "wait 1.2");
		// Each of the three hinted bolts is dropped onto the broken panel before the spray
		// finishes the task.
		for (int hint = 0; hint < 3; hint++) Run("drag " + Bolt(hint) + " brokenTopPanel");
		Run("press Spray", "move brokenTopPanel", "release", "wait 2.1");
		Assert.Equal(2, Mechanic.ProgressID);
		Run("wait 5", "press Obj3", "move -3.5,-1.5", "move -1.5,-2", "move 0.5,-1.5", "release");
		Assert.Equal(3, Mechanic.ProgressID);
		Run("wait 5", "press Obj4", "move 2.5,-1.5", "move 3.5,0", "release", "wait 1.2", "click Sticker2");
		Assert.Equal("stickerMat1", Engine.FindAny("stickerOnPlane").GetComponent<Renderer>().sharedMaterial.name);
		Assert.Equal(4, Mechanic.ProgressID);
		Run("wait 5", "drag Obj5 -1.5,-4", "wait 1.2");
		// Top is clicked four times, one second apart.
		for (int i = 0; i < 4; i++) Run("click Top", "wait 1");
		Run("wait 2");
		Assert.Equal(5, Mechanic.ProgressID);
		Run("wait 1.5");
		// Saved progress goes from 4 to 5.
		Assert.Equal(5, PlayerPrefs.GetInt("LevelPlayed"));
		Run("wait 3");
		Assert.Equal("LevelSelection", Engine.CurrentScene);
	}

	[Fact]
	public void AWrongBoltAndAToolAwayFromItsTargetDoNotCountAndATaskCountsOnce()
	{
		Start("Mechanic", ("LevelPlayed", 7));
		Run("wait 0.5", "drag Obj1 4,-3", "wait 0.2");
		// Dropped away from its target, Obj1 returns to (-6, 3, -1) and no dirt is marked as
		// cleaned.
		Assert.True(Position("Obj1") == new Vector3(-6, 3, -1));
		Assert.False(Mechanic.yellowDirtCleaned[0]);
		Wipe();
		Run("wait 5");
		// Wiping again after the task is done leaves ProgressID at 1.
		Wipe();
		Assert.Equal(1, Mechanic.ProgressID);

		Run("drag Obj2 -0.5,3", "wait 1.2");
		int wrong = 1;
		while (Bolt(0) == "PanelBolt" + wrong || Bolt(1) == "PanelBolt" + wrong || Bolt(2) == "PanelBolt" + wrong) wrong++;
		Run("drag PanelBolt" + wrong + " brokenTopPanel");
		Assert.True(Engine.FindAny("PanelBolt" + wrong).activeSelf);
		Run("drag " + Bolt(0) + " brokenTopPanel");
		Assert.False(Engine.FindAny(Bolt(0)).activeSelf);
		Run("key Escape");
		// Escape scrolls the level list to entry 4 and keeps the saved value of 7.
		Assert.Equal(4, LevelScreenScript.ScrollId);
		Assert.Equal(7, PlayerPrefs.GetInt("LevelPlayed"));
	}
}
