/*
 * Builds two scenes. PuzzleDrive gives PuzzleDriveScript its settings corner, then gives
 * GameScript a moving group that carries five planes of three parts each, a row of ten boxes, and
 * an end point past the boxes. BurningPlane connects the cloud manager to its circle, six clouds
 * and plane, and connects the door script to its button, the jumper's group and its own settings
 * corner. Fill runs only after each script's real references are set, so placeholders never
 * replace them.
 */
using UnityEngine;
using static SceneKit;

public static partial class Scenes
{
	/// <summary>
	/// The box-matching run: the five planes ride on MovableObject from its start (-1.16, 1.78) past ten
	/// boxes, four units apart, to TargetOfPlane, at a speed that leaves about two seconds a box.
	/// </summary>
	static void PuzzleDrive()
	{
		MainCamera();
		PuzzleDriveScript drive = Script<PuzzleDriveScript>("PuzzleDriveScript");
		drive.settingBtns = Settings("settingBtns", drive, out drive.settingPanel, out drive.sound).gameObject;
		Fill(drive, ("particleCompletion", 3));
		GameScript game = Script<GameScript>("GameScript");
		game.MovableObject = Group("MovableObject", -1.16f, 1.78f);
		game.AirPlaneObjs = new Transform[5];
		for (int i = 0; i < 5; i++)
		{
			// Every plane sits at the group's origin, so all five move together with
			// MovableObject.
			game.AirPlaneObjs[i] = Obj("AirPlane" + i, 0, 0, game.MovableObject).transform;
			for (int part = 0; part < 3; part++)
			{
				Obj("AirPlane" + i + "Part" + part, 0, 0, game.AirPlaneObjs[i]);
			}
		}
		game.AllRoadBoxArray = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			game.AllRoadBoxArray[i] = Obj("AllRoadBoxArray" + i, 2.84f + 4 * i, 1.78f);
		}
		// The boxes run from x 2.84 (box 0) to 38.84 (box 9), so the target at 42.84 lies one more
		// four-unit gap past the last box.
		game.TargetOfPlane = Group("TargetOfPlane", 42.84f, 1.78f);
		game.speed = 2;
		game.Countertext = Text("Countertext", 0, 3);
		game.Countertext.gameObject.SetActive(false);
		Fill(game, ("BoxGetNumber", 10), ("AvailableBoxImage", 3), ("FitBoxImage", 3));
	}

	/// <summary>The burning plane: the door to jump from, the clouds, and the hand hint at the indication circle.</summary>
	static void BurningPlane()
	{
		Camera cam = MainCamera();
		Obj("handIndication", -3, -2, null, -1).AddComponent<Handindication>();
		GameObject circle = Obj("IndicationCircle", 2, 0, null, -1);
		CloudManager clouds = Script<CloudManager>("CloudManager");
		clouds.indicationcircle = circle;
		for (int i = 1; i <= 6; i++)
		{
			// The fields cloud1..cloud6 are looked up by name, and a missing name makes GetField
			// return null, so this call throws.
			typeof(CloudManager).GetField("cloud" + i).SetValue(clouds, Obj("cloud" + i, -10 + 4 * i, 3, null, 2));
		}
		clouds.plane = Obj("plane", -8, 0.5f, null, 1);
		OpenDoor door = Script<OpenDoor>("OpenDoor");
		door.cam = cam;
		door.dooropen = Button("doorOpen", door, 2, 0);
		door.boywithparasute = Group("boywithparasute", 2, 0).gameObject;
		door.boy = Obj("boy", 0, 0, door.boywithparasute.transform);
		door.belt = Obj("belt", 0, 0, door.boywithparasute.transform);
		door.parasut = Obj("parasut", 0, 0, door.boywithparasute.transform);
		Transform[] panels;
		door.settingpanel = Settings("settingpanel", door, out panels, out door.sound).gameObject;
		door.levelbtngroup = panels[0].gameObject;
		door.soundbtngroup = panels[1].gameObject;
		door.sharebtngroup = panels[2].gameObject;
		// Child 0 is SettingBtn, the first object that Settings places in its group.
		door.settingButton = door.settingpanel.transform.GetChild(0).gameObject;
		Fill(door, ("mat", 5), ("urSavedNow_vocal", 3));
	}
}
