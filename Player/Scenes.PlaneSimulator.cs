/*
 * Builds the plane simulator scene by creating the handler script and setting its fields one by
 * one: the four tools and their rest points, the cockpit parts, the hidden pop-up views under one
 * shared panel, and the settings buttons. WireScanner then builds the wire scanner, whose two
 * views the handler keeps. ScrewTool then sets up the screw tool from objects the handler already
 * holds, so both calls must come after those fields are set. Tools are fetched again by name after
 * creation, so those names must stay unique in the scene.
 */
using UnityEngine;
using static SceneKit;

public static partial class Scenes
{
	/// <summary>
	/// The cockpit repair. The tools sit in four panels on the left; the windows, the gear handle with its
	/// four screws, the scanner targets (map and meter) and the body panel's five screws are in the
	/// cockpit; the pop-up views (gear, body, map, upper and engine switches) hang hidden above the screen
	/// under `panel`, each shown as it comes down when `panel` slides to y -11.5; their contents keep to
	/// rows of their own, as a view left shown stays under the next. The two wire views slide in alone.
	/// </summary>
	static void PlaneSimulator()
	{
		Camera cam = MainCamera();
		_PlaneSimulatorHandlerScript game = Script<_PlaneSimulatorHandlerScript>("_PlaneSimulatorHandlerScript");
		game.fromCamera = cam;
		game.ButtonPanel = new GameObject[4];
		string[] tools = { "ButtonClean", "_ButtonScrewdriver", "_ButtonScannerframe", "ButtonScrewTool" };
		GameObject[] rests = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			game.ButtonPanel[i] = Group("ButtonPanel" + i, 0, 0).gameObject;
			// Each tool gets a rest object at its own starting spot. The formula y = 2 - 1.5i puts
			// the four tools at y 2, 0.5, -1 and -2.5 on the line x = -6. ScrewTool later hands
			// the screw tool's rest to it as oldPosActual.
			rests[i] = Group(tools[i] + "Transform", -6, 2 - 1.5f * i, game.ButtonPanel[i].transform, -1).gameObject;
			Obj(tools[i], -6, 2 - 1.5f * i, game.ButtonPanel[i].transform, -1).transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		}
		// FindAny returns the first active object with the name, else the first inactive one.
		// Another object with a tool's name, if it came first, would be taken instead.
		game.ButtonClean = Engine.FindAny("ButtonClean");
		game.ButtonScrewDriver = Engine.FindAny("_ButtonScrewdriver");
		game.ButtonMapScan = Engine.FindAny("_ButtonScannerframe");
		game.ButtonScrewTool = Engine.FindAny("ButtonScrewTool");
		game.ButtonCleanTransform = rests[0];
		game.ButtonScrewDriverTransForm = rests[1];
		game.ButtonMapScanTransForm = rests[2];
		game.ButtonScrewToolTransForm = rests[3];
		game.ButtonScrewDriver.AddComponent<_ButtonEvent>();
		game.ButtonMapScan.AddComponent<_ButtonEvent>();

		game.CenterLeftWindow = Obj("CenterLeftWindow", -2.25f, 2.5f);
		game.CenterRightWindow = Obj("CenterRightWindow", 2.25f, 2.5f);
		game.RightWindow = Obj("RightWindow", 5.5f, 2.5f);
		DragManagerJalrolix cloth = Obj("windowCloth", -6, 3.5f, null, -1).AddComponent<DragManagerJalrolix>();
		cloth.centerleftwindow = game.CenterLeftWindow;
		cloth.centerrightwindow = game.CenterRightWindow;
		game.BrokenHandle = Obj("BrokenHandle", -4.5f, -1);
		game.NewHandle = Obj("NewHandle", -4.5f, -1);
		game.NewHandle.SetActive(false);
		// The four handle screws sit on the corners of a 1 by 1 square round the handle at (-4.5,
		// -1): x is -5 or -4, and y is -0.5 or -1.5.
		game.ScrewTopLeft = Obj("ScrewTopLeft", -5, -0.5f, null, -0.5f);
		game.ScrewTopRight = Obj("ScrewTopRight", -4, -0.5f, null, -0.5f);
		game.ScrewBottomLeft = Obj("ScrewBottomLeft", -5, -1.5f, null, -0.5f);
		game.ScrewBottomRight = Obj("ScrewBottomRight", -4, -1.5f, null, -0.5f);
		game.MapButton = Button("map", game, 0, 0.5f);
		game.ButtonUperSwitch = Obj("UperButton", 4.5f, 0.5f, null, -1);
		game.ButtonUperSwitch.AddComponent<UperButtonClick>();
		game.ButtonEngineSwitch = Obj("PlaneSwitchesButton", 4.5f, -1, null, -1);
		game.ButtonEngineSwitch.AddComponent<PlaneSwitches>();

		game.darkBG = Obj("darkBG", 0, -500);
		game.darkBG.SetActive(false);
		game.panel = Group("panel", 0, 0).gameObject;
		// Each view is a child of panel at local y 11.5. When panel moves to y -11.5, the view's
		// world y is 11.5 - 11.5 = 0.
		game.PanelGearChange = Group("PanelGearChange", 0, 11.5f, game.panel.transform, -6).gameObject;
		for (int i = 1; i <= 5; i++)
		{
			Button("_ButtonGear" + i, game, -4 + 2 * (i - 1), 2.5f, game.PanelGearChange.transform);
		}
		game.panelMapClick = Group("panelMapClick", 0, 11.5f, game.panel.transform, -6).gameObject;
		// draggables holds the three tools in slots 0 to 2 and the five map pieces in slots 3 to
		// 7. The screw tool is not among them.
		game.draggables = new GameObject[8];
		game.darkObjs = new Transform[5];
		for (int i = 0; i < 5; i++)
		{
			game.darkObjs[i] = Obj("darkObjs" + i, -4 + 2 * i, 1.5f, game.panelMapClick.transform).transform;
			game.draggables[3 + i] = Obj("mapPiece" + i, -4 + 2 * i, -2.5f, game.panelMapClick.transform, -1);
		}
		game.draggables[0] = game.ButtonClean;
		game.draggables[1] = game.ButtonScrewDriver;
		game.draggables[2] = game.ButtonMapScan;
		game.UperEngineButtonPanel = Group("UperEngineButtonPanel", 0, 11.5f, game.panel.transform, -6).gameObject;
		for (int i = 1; i <= 8; i++)
		{
			// The formula x = -5.25 + 1.5(i - 1) spreads the eight switches from -5.25 to 5.25,
			// centred on 0.
			Fill(Obj("UperSwitch" + i, -5.25f + 1.5f * (i - 1), 0, game.UperEngineButtonPanel.transform).AddComponent<CheckUperButtonClickScript>(), ("EngineButtonTexture", 2));
		}
		game.PlaneSwitchesPanel = Group("PlaneSwitchesPanel", 0, 11.5f, game.panel.transform, -6).gameObject;
		for (int i = 1; i <= 4; i++)
		{
			Fill(Obj("EngineSwitch" + i, -2, 1 - 1.5f * (i - 1), game.PlaneSwitchesPanel.transform).AddComponent<PlaneSwitchOnButtonScript>());
		}
		game.panelBodyChange = Group("panelBodyChange", 0, 11.5f, game.panel.transform, -6).gameObject;
		Change_Plane_Inner inner = Obj("PinkInterior", 0, -1.5f, game.panelBodyChange.transform).AddComponent<Change_Plane_Inner>();
		inner.panel = game.panel;
		Fill(inner);
		// The views are filled first and hidden last. When this runs as a LoadScene build,
		// SetActive skips enable callbacks and only objects still active when the build ends are
		// woken. So the behaviours inside these views first get Awake when a view is shown.
		foreach (GameObject view in new[] { game.PanelGearChange, game.panelMapClick, game.UperEngineButtonPanel, game.PlaneSwitchesPanel, game.panelBodyChange })
		{
			view.SetActive(false);
		}
		game.settingBtns = Settings("settingBtns", game, out game.settingPanel, out game.sound).gameObject;
		for (int i = 0; i < 3; i++)
		{
			game.settingPanel[i].localPosition = new Vector3(game.settingPanel[i].localPosition.x, 7, 0);
		}

		_GameScript wires = WireScanner(game);
		game.PanelWireJoint = wires.PopUpWire1;
		game.PopUpWire2Panel = wires.PopUpWire2;
		// ScrewTool reads ButtonScrewTool, its rest, panel, panelBodyChange and darkBG, so it must
		// run after all of them are set.
		ScrewTool(game);
		Fill(game, ("bodyColorChangeButtons", 5), ("newHandleTexture", 5), ("darkFilled", 5), ("particleCompletion", 3));
	}

	/// <summary>The wire scanner (_GameScript) with its two wire views, their ends named as the code compares them, and its scan targets.</summary>
	static _GameScript WireScanner(_PlaneSimulatorHandlerScript game)
	{
		_GameScript wires = Script<_GameScript>("_GameScript");
		Script<AllRefrence>("Allrefrence").ScriptOfGame = wires;
		wires.RefrenceForMap1 = Obj("mapTarget", -1.5f, -1).transform;
		wires.RefrenceForMap2 = Obj("meterTarget", 1.5f, -1).transform;
		wires.RefrenceForMap1.localScale = wires.RefrenceForMap2.localScale = new Vector3(2, 2, 1);
		wires.Panel = Group("Panel", 0, 11.5f).gameObject;
		wires.PopUpWire1 = Group("PopUpWire1", 0, 0, wires.Panel.transform).gameObject;
		Transform one = wires.PopUpWire1.transform;
		string[] colours = { "Blue", "Green", "Red" };
		// Row i sits at y 2 - 2i, putting Blue, Green and Red at 2, 0 and -2. Left ends are at x
		// -4, right ends at 4, and the switch between them at 0. colours[i][0] names the switches
		// MiddelSwitchB, MiddelSwitchG and MiddelSwitchR.
		for (int i = 0; i < 3; i++)
		{
			Obj("LeftWire" + colours[i], -4, 2 - 2 * i, one);
			Obj("RightWire" + colours[i], 4, 2 - 2 * i, one);
			Obj("MiddelSwitch" + colours[i][0], 0, 2 - 2 * i, one);
		}
		wires.PopUpWire2 = Group("PopUpWire2", 0, 11.5f).gameObject;
		Transform two = wires.PopUpWire2.transform;
		// In the second view the left ends keep the Blue, Green, Red order from the top. The right
		// ends are shifted: Red at 2, Blue at 0 and Green at -2, so no colour's two ends share a
		// row.
		wires.LeftWireBlue = Obj("LeftWireBlue2", -4, 2, two);
		wires.LeftWireGreen = Obj("LeftWireGreen2", -4, 0, two);
		wires.LeftWireRed = Obj("LeftWireRed2", -4, -2, two);
		wires.RightWireBlue = Obj("RightWireBlue2", 4, 0, two);
		wires.RightWireGreen = Obj("RightWireGreen2", 4, -2, two);
		wires.RightWireRed = Obj("RightWireRed2", 4, 2, two);
		Fill(wires, ("P1Spark", 6), ("P2Spark", 6), ("SwitchSkrew", 3));
		return wires;
	}

	/// <summary>The screw tool (Activity2Script) and the body panel's five screws it takes out.</summary>
	static void ScrewTool(_PlaneSimulatorHandlerScript game)
	{
		Activity2Script tool = game.ButtonScrewTool.AddComponent<Activity2Script>();
		tool.oldPosActual = game.ButtonScrewToolTransForm.transform;
		tool.panel = game.panel;
		tool.BodyChange = game.panelBodyChange;
		tool.darkBG = game.darkBG;
		// Two centre pieces sit 0.3 either side of the centre screw at (0, -3.5). The left screws
		// are at x -4 and the right ones at x 4, each pair at y -2.5 and -4.5.
		tool.centerscreu = Obj("centerscreu", -0.3f, -3.5f);
		tool.centerscrue1 = Obj("centerscrue1", 0.3f, -3.5f);
		tool.originalcenterscrue = Obj("originalcenterscrue", 0, -3.5f, null, -0.5f);
		tool.LeftTopScrew = Obj("LeftTopScrew", -4, -2.5f, null, -0.5f);
		tool.LeftBottomScrew = Obj("LeftBottomScrew", -4, -4.5f, null, -0.5f);
		tool.originaltoprightscrue = Obj("originaltoprightscrue", 4, -2.5f, null, -0.5f);
		tool.originalbottomrightscrue = Obj("originalbottomrightscrue", 4, -4.5f, null, -0.5f);
		Fill(tool, ("particleCompletion", 1));
		// The scene's own script, with the button that sends it Action_Button.
		Button("Button", Script<PlaneSimulator>("PlaneSimulator"), 6.5f, -4.5f);
	}
}
