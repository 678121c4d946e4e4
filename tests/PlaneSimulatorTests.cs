/*
 * Runs the PlaneSimulator cockpit repair through its seven tasks in order, checking each static
 * completion flag, the saved progress and the take-off before the scene returns to LevelSelection.
 * Later tests check that a screw is counted only when the tool actually reaches it, that a wire on
 * a switch of the wrong colour adds nothing, and that each switch counts only once.
 */
using UnityEngine;
using Xunit;

/// <summary>The cockpit repair (_PlaneSimulatorHandlerScript with the screw tool, the wire scanner and the switches).</summary>
public class PlaneSimulatorTests : WorldTest
{
	/// <summary>
	/// Reads the alpha of the object's material color; the cleaning check treats a window as clean
	/// once this is at or below zero.
	/// </summary>
	static float Alpha(string name)
	{
		return Engine.FindAny(name).GetComponent<Renderer>().material.color.a;
	}

	/// <summary>
	/// Presses the scanner frame, moves it onto the target and releases, then waits one second for
	/// the scan view.
	/// </summary>
	static void ScanTo(string target)
	{
		Run("press _ButtonScannerframe", "move " + target, "release", "wait 1");
	}

	[Fact]
	public void TheRepairRunsInItsOrderToTakeOff()
	{
		Start("PlaneSimulator", ("LevelPlayed", 5));
		// ButtonClean is held across the three windows with 1.2 s pauses, and flag 1 is already
		// set before the release.
		Run("wait 1", "press ButtonClean", "move -2.5,2", "wait 1.2", "move 1.75,2", "wait 1.2", "move 5,2", "wait 2");
		Assert.True(_PlaneSimulatorHandlerScript.TaskCompletedFlag1);
		Assert.True(Alpha("CenterLeftWindow") <= 0 && Alpha("CenterRightWindow") <= 0 && Alpha("RightWindow") <= 0);
		Run("release", "wait 5");

		// The four moves pass over the four screws, after which the gear change panel opens.
		Run("press _ButtonScrewdriver", "move -5.5,-1", "move -4.5,-1", "move -5.5,-2", "move -4.5,-2", "release", "wait 1.2");
		Assert.True(Engine.FindAny("PanelGearChange").activeInHierarchy);
		Run("click _ButtonGear2");
		Assert.True(_PlaneSimulatorHandlerScript.TaskCompletedFlag4);
		Assert.Equal("newHandleTexture1", Engine.FindAny("NewHandle").GetComponent<Renderer>().material.mainTexture.name);
		// The screw tool traces a rectangle, yet flag 2 stays false until an interior colour is
		// picked.
		Run("wait 5", "press ButtonScrewTool", "move -4,-2.5", "move -4,-4.5", "move 4,-4.5", "move 4,-2.5", "release", "wait 1.5");
		Assert.False(_PlaneSimulatorHandlerScript.TaskCompletedFlag2);
		Run("click PinkInterior");
		Assert.True(_PlaneSimulatorHandlerScript.TaskCompletedFlag2);

		Run("wait 6");
		ScanTo("mapTarget");
		// Each left and right wire is dropped on the switch of its own colour; all six set
		// Scan1Task.
		Run("drag LeftWireBlue MiddelSwitchB", "drag RightWireBlue MiddelSwitchB", "drag LeftWireGreen MiddelSwitchG",
			"drag RightWireGreen MiddelSwitchG", "drag LeftWireRed MiddelSwitchR", "drag RightWireRed MiddelSwitchR", "wait 1.5");
		Assert.True(_GameScript.Scan1Task);
		ScanTo("meterTarget");
		// In the second scan, each left wire is joined to its right partner, which sets flag 3.
		Run("drag LeftWireGreen2 RightWireGreen2", "drag LeftWireRed2 RightWireRed2", "drag LeftWireBlue2 RightWireBlue2");
		Assert.True(_PlaneSimulatorHandlerScript.TaskCompletedFlag3);

		Run("wait 6");
		Assert.Equal(1f, Engine.FindAny("MainProgressBar").GetComponent<Renderer>().material.GetFloat("_CutOff"));
		Run("click map", "wait 1.2", "drag mapPiece0 -4.5,1", "drag mapPiece1 darkObjs1");
		// Dropped on darkObjs1, mapPiece1 ends below y 0 rather than in place; it counts once it
		// is dropped at its slot at -2.5,1.
		Assert.True(Engine.FindAny("mapPiece1").transform.position.y < 0);
		Run("drag mapPiece1 -2.5,1", "drag mapPiece2 -0.5,1", "drag mapPiece3 1.5,1", "drag mapPiece4 3.5,1");
		Assert.True(_PlaneSimulatorHandlerScript.TaskCompletedFlag5);

		Run("wait 3", "click UperButton", "wait 1.2");
		// All eight upper switches set flag 6, and the four engine switches then set flag 7 and
		// save LevelPlayed 9, up from 5.
		for (int i = 1; i <= 8; i++) Run("click UperSwitch" + i);
		Run("wait 0.1");
		Assert.True(_PlaneSimulatorHandlerScript.TaskCompletedFlag6);
		Run("wait 2", "click PlaneSwitchesButton", "wait 1.3");
		for (int i = 1; i <= 4; i++) Run("click EngineSwitch" + i);
		Run("wait 0.1");
		Assert.True(_PlaneSimulatorHandlerScript.TaskCompletedFlag7);
		Assert.Equal(9, PlayerPrefs.GetInt("LevelPlayed"));
		Run("wait 4");
		Assert.Contains("sound Fx_AudioSource PlaneTakeOfSound", Lines);
		Assert.Equal("PlaneSimulator", Engine.CurrentScene);
		Run("wait 1");
		Assert.Equal("LevelSelection", Engine.CurrentScene);
	}

	[Fact]
	public void AScrewOutOfReachAndAWireOnTheWrongSwitchDoNotCount()
	{
		Start("PlaneSimulator");
		_PlaneSimulatorHandlerScript game = _PlaneSimulatorHandlerScript.Instance;
		Run("wait 1", "press _ButtonScrewdriver", "move -5.1,-1");
		// At x -5.1 the tool has not reached the top-left screw; at -5.5 it removes it and the
		// count becomes 1.
		Assert.Equal(0, game.ScrewCount);
		Assert.True(Engine.FindAny("ScrewTopLeft").activeSelf);
		Run("move -5.5,-1", "release");
		Assert.Equal(1, game.ScrewCount);
		Assert.False(Engine.FindAny("ScrewTopLeft").activeSelf);

		_GameScript wires = Object.FindObjectOfType<_GameScript>();
		ScanTo("mapTarget");
		Run("drag LeftWireBlue MiddelSwitchB", "drag RightWireBlue MiddelSwitchR");
		// After the blue pair lands with one wire on the red switch the count reads 0; with both
		// on the blue switch it reads 2.
		Assert.Equal(0, wires.wireCount);
		Run("drag RightWireBlue MiddelSwitchB");
		Assert.Equal(2, wires.wireCount);
	}

	[Fact]
	public void EachSwitchCountsOnce()
	{
		Start("PlaneSimulator");
		// Setting the static flag directly makes the upper switches reachable without the earlier
		// tasks.
		_PlaneSimulatorHandlerScript.TaskCompletedFlag5 = true;
		Run("wait 0.1", "click UperButton", "wait 1.2", "click UperSwitch1", "click UperSwitch1", "click UperSwitch2");
		// UperSwitch1 is clicked twice but counts once, so three clicks give 2.
		Assert.Equal(2, CheckUperButtonClickScript.ButtonOnCount);
		_PlaneSimulatorHandlerScript.TaskCompletedFlag6 = true;
		Run("wait 0.1", "click PlaneSwitchesButton", "wait 1.3", "click EngineSwitch1", "wait 1", "click EngineSwitch1");
		Assert.Equal(1, PlaneSwitchOnButtonScript.SwitchOnCount);
		// After a second click, EngineSwitch1 still counts once and stays at x 3.5.
		Assert.Equal(3.5f, Position("EngineSwitch1").x);
	}
}
