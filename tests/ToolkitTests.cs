/*
 * Tests the project's toolkit through game scripts where it can, using named quads and a camera
 * built in code. A hand hint tweens onto a target. Several tweens run on one transform at once,
 * each with its own delay and duration. DressUpScript updates saved progress, and the drag
 * singleton moves registered objects under the pointer and reports when a drag starts and ends.
 * The times and positions asserted are worked examples of delay, duration and offset.
 */
using System.Collections.Generic;
using PRIDALIN;
using UnityEngine;
using Xunit;

/// <summary>The project's own toolkit, through the game scripts that use it where that is practical.</summary>
public class ToolkitTests : WorldTest
{
	/// <summary>
	/// Names matter here, because scripts and Run commands find objects by name.
	/// </summary>
	static GameObject Quad(string name, Vector3 at)
	{
		GameObject go = GameObject.CreatePrimitive(PrimitiveType.Quad);
		go.name = name;
		go.transform.position = at;
		return go;
	}

	/// <summary>
	/// The camera sits ten units back from the quads, which stand at z 0.
	/// </summary>
	static Camera MainCamera()
	{
		Camera cam = new GameObject("Main Camera").AddComponent<Camera>();
		cam.transform.position = new Vector3(0, 0, -10);
		return cam;
	}

	[Fact]
	public void HandHintTweenEndsExactlyOnTheCircleAfterDelayAndDuration()
	{
		Quad("IndicationCircle", new Vector3(3, 2, 0));
		GameObject hand = Quad("handIndication", new Vector3(-3, -2, 0));
		hand.AddComponent<Handindication>();

		// For the first half second the hand stays put, and it is midway at 1 second.
		Wait(0.5f);
		Assert.Equal(new Vector3(-3, -2, 0), hand.transform.position);
		Wait(0.5f);
		Assert.True(hand.transform.position.x > -3 && hand.transform.position.x < 3);
		Wait(0.55f);
		// By 1.55 seconds it has landed exactly on the circle and is hidden.
		Assert.True(hand.transform.position == new Vector3(3, 2, 0));
		Assert.False(hand.activeSelf);
	}

	[Fact]
	public void TweensOnOneTransformRunSideBySide()
	{
		Transform pump = Quad("pump", Vector3.zero).transform;
		// The fifth and seventh arguments act as delay and duration. Position moves to y -1 over
		// 0–0.5 s and then to y 1 over 0.5–1 s, while scale runs over 0.25–0.5 s.
		Animation2D.DoAnimate(pump, new Vector3(0, -1, 0), Animation2D.AnimationMode.Position, false, 0f, new PRIDALINAnimationCurve(), 0.5f, Vector3.one);
		Animation2D.DoAnimate(pump, new Vector3(0, 1, 0), Animation2D.AnimationMode.Position, false, 0.5f, new PRIDALINAnimationCurve(), 0.5f, Vector3.one);
		Animation2D.DoAnimate(pump, new Vector3(2, 2, 2), Animation2D.AnimationMode.LocalScale, false, 0.25f, null, 0.25f);

		Wait(0.5f);
		Assert.True(pump.position == new Vector3(0, -1, 0));
		Assert.True(pump.localScale == new Vector3(2, 2, 2));
		Wait(0.25f);
		Assert.True(pump.position.y > -1 && pump.position.y < 1);
		Wait(0.25f);
		Assert.True(pump.position == new Vector3(0, 1, 0));
	}

	[Fact]
	public void ProgressIsOnlyRaisedWhenItWasEverSaved()
	{
		GameObject dressUp = new GameObject("DressUp");
		dressUp.AddComponent<DressUpScript>();

		// With no LevelPlayed saved, LevelComplete writes nothing.
		dressUp.SendMessage("LevelComplete");
		Assert.False(PlayerPrefs.HasKey("LevelPlayed"));

		// A saved 12 stays at 12.
		PlayerPrefs.SetInt("LevelPlayed", 12);
		dressUp.SendMessage("LevelComplete");
		Assert.Equal(12, PlayerPrefs.GetInt("LevelPlayed"));

		// A saved 3 is raised to 11, and ScrollId follows it.
		PlayerPrefs.SetInt("LevelPlayed", 3);
		dressUp.SendMessage("LevelComplete");
		Assert.Equal(11, PlayerPrefs.GetInt("LevelPlayed"));
		Assert.Equal(11, LevelScreenScript.ScrollId);
	}

	[Fact]
	public void DragCallsBothHandlersAndTheObjectFollowsThePointer()
	{
		Camera cam = MainCamera();
		GameObject box = Quad("box", new Vector3(1, 1, 0));
		GameObject other = Quad("notRegistered", new Vector3(-3, 0, 0));
		List<string> calls = new List<string>();
		PRIDALINDrag2DConfig config = new PRIDALINDrag2DConfig();
		config.camera = cam;
		config.offset = new Vector3(1, 1, -1);
		PRIDALINDrag2D.Instance.SetConfig(config);
		PRIDALINDrag2D.Instance.AddToDraggable(box);
		PRIDALINDrag2D.Instance.onDragStarted += o => calls.Add("started " + o.name);
		PRIDALINDrag2D.Instance.onDragEnded += o => calls.Add("ended " + o.name);

		// Dragging an unregistered quad calls no handler and leaves it in place.
		Run("drag notRegistered 0,0");
		Assert.Empty(calls);
		Assert.True(other.transform.position == new Vector3(-3, 0, 0));

		// The box follows the pointer plus the offset: pointer (2,-1) plus (1,1,-1) gives
		// (3,0,-1).
		Run("press box", "move 2,-1");
		Assert.True(box.transform.position == new Vector3(3, 0, -1));
		Run("release");
		Assert.Equal(new[] { "started box", "ended box" }, calls);

		Run("press box");
		// Forcing the drag off while the box is held raises ended straight away, so calls[3] is
		// ended box. The later move leaves the box where it was.
		PRIDALINDrag2D.Instance.ForceRemoveDragged();
		Run("move 0,0");
		Assert.Equal("ended box", calls[3]);
		Assert.True(box.transform.position == new Vector3(3, 0, -1));
	}
}
