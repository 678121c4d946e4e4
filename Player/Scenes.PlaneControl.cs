using UnityEngine;
using static SceneKit;

public static partial class Scenes
{
	/// <summary>The path puzzle with its 20 levels (the LevelSelection class); the camera starts at the selection view.</summary>
	static void PlaneControl()
	{
		Camera cam = MainCamera(-50, 0);
		LevelSelection levels = Script<LevelSelection>("LevelSelection");
		FreeFlowParts(cam);
		levels.Levels = new Transform[20];
		for (int i = 0; i < 20; i++)
		{
			levels.Levels[i] = Button("Level_" + (i + 1), levels, -54 + 2 * (i % 5), 3 - 2 * (i / 5)).transform;
		}
		// MenuBtn, hidden while the trains run, is the settings corner; it rides with the camera between the
		// selection view and the level.
		levels.MenuBtn = Settings("MenuBtn", levels, out levels.settingPanel, out levels.sound, cam.transform).gameObject;
		Fill(levels, ("levelBG", 4), ("particleCompletion", 2), ("reachYourDestination", 5));
	}

	/// <summary>FreeFlowLevelMgr playing FreeFlow_Level_1 and then FreeFlow_Level_2.</summary>
	static void FreeFlow()
	{
		FreeFlowParts(MainCamera());
		Script<FreeFlowLevelMgr>("FreeFlowLevelMgr");
	}

	/// <summary>
	/// The grid, level design, obstacles (the levels use kinds 2 to 6), five trains, the controller, and
	/// the objects found by name: FreeFlowGroup and the road corner RoadPatch_Exported.
	/// </summary>
	static void FreeFlowParts(Camera cam)
	{
		new GameObject("FreeFlowGroup");
		GameObject patch = new GameObject("RoadPatch_Exported");
		patch.AddComponent<Renderer>();
		patch.transform.position = new Vector3(0, -500, 0);
		FreeFlow_GridGenerator grid = Script<FreeFlow_GridGenerator>("FreeFlow_GridGenerator");
		grid.fromCamera = cam;
		grid.gridTexture = new Texture2D(64, 64) { name = "gridTexture" };
		Script<FreeFlow_GridManager>("FreeFlow_GridManager");
		Script<FreeFlow_LevelDesign>("FreeFlow_LevelDesign");
		FreeFlow_ObstaclesData[] obstacles = new FreeFlow_ObstaclesData[7];
		for (int i = 0; i < obstacles.Length; i++)
		{
			obstacles[i] = new FreeFlow_ObstaclesData();
			obstacles[i].texture = new Texture2D(64, 64) { name = "obstacle" + i };
		}
		Script<FreeFlow_Obstacles>("FreeFlow_Obstacles").obstaclesData = obstacles;
		FreeFlow_TrainData[] trains = new FreeFlow_TrainData[5];
		for (int i = 0; i < trains.Length; i++)
		{
			trains[i] = new FreeFlow_TrainData();
			trains[i].trainTexture = new Texture2D(64, 128) { name = "train" + i };
			trains[i].targetTexture = new Texture2D(64, 64) { name = "target" + i };
			trains[i].Road = new Texture2D(64, 64) { name = "road" + i };
			trains[i].StartRoadBlock = new Texture2D(64, 64) { name = "startRoadBlock" + i };
		}
		Script<FreeFlow_Train>("FreeFlow_Train").trainsData = trains;
		Script<FreeFlow_Controller>("FreeFlow_Controller");
	}
}
