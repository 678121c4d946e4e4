/*
 * Builds a small scene in code, lays a grid out with FreeFlow_GridGenerator and sets train entry
 * and exit cells with FreeFlow_LevelDesign. It then checks FreeFlow_Train lookup by hash id, the
 * move validation and path building on a train's road, and that AnimatePath carries the train to
 * its exit and invokes the callback only on arrival.
 */
using UnityEngine;
using Xunit;

/// <summary>FreeFlow_TrainData with FreeFlow_Train, laid out by FreeFlow_GridGenerator and FreeFlow_LevelDesign.</summary>
public class FreeFlowTrainTests : WorldTest
{
	/// <summary>
	/// Fills the four textures the train data carries, each with its own name so the red and blue
	/// trains can be told apart.
	/// </summary>
	static FreeFlow_TrainData Train(string name)
	{
		FreeFlow_TrainData data = new FreeFlow_TrainData();
		data.trainTexture = new Texture2D(64, 64) { name = name };
		data.targetTexture = new Texture2D(64, 64) { name = name + "Target" };
		data.Road = new Texture2D(64, 32) { name = "Road" };
		data.StartRoadBlock = new Texture2D(64, 64) { name = "RoadBlock" };
		return data;
	}

	[Fact]
	public void ATrainRunsItsDrawnRoadToTheTargetAndCallsBack()
	{
		// The scene contains only what this test needs: a camera at z -10, an obstacle group with
		// an empty obstacle list, a quad named RoadPatch_Exported, the generator and the two
		// trains.
		Engine.AddScene("Trains", () =>
		{
			Camera cam = new GameObject("Main Camera").AddComponent<Camera>();
			cam.transform.position = new Vector3(0, 0, -10);
			new GameObject("FreeFlowGroup").AddComponent<FreeFlow_Obstacles>().obstaclesData = new FreeFlow_ObstaclesData[0];
			GameObject.CreatePrimitive(PrimitiveType.Quad).name = "RoadPatch_Exported";
			new GameObject("Generator").AddComponent<FreeFlow_GridGenerator>().fromCamera = cam;
			new GameObject("Trains").AddComponent<FreeFlow_Train>().trainsData = new[] { Train("red"), Train("blue") };
		});
		Engine.LoadScene("Trains");
		FreeFlow_Train trains = FreeFlow_Train.Instance;
		// The cells used below run from (0,0) to (2,1).
		FreeFlow_GridGenerator.Instance.Create(3, 2, 1, trains.transform);
		FreeFlow_TrainData red = trains.trainsData[0], blue = trains.trainsData[1];
		FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(0, 0, red);
		FreeFlow_LevelDesign.Instance.SetTrainExitPoint(2, 1, red);
		FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(0, 1, blue);
		FreeFlow_LevelDesign.Instance.SetTrainExitPoint(1, 1, blue);
		Assert.Same(blue, trains.Find(blue.GetHashID()));
		Assert.Same(red, trains.Find(red.GetHashID()));
		// An id that matches no train gives null.
		Assert.Null(trains.Find(-5));

		FreeFlow_GridManager cells = FreeFlow_GridManager.Instance;
		// Before any nodes are added, red's road is not connected and AnimatePath refuses to
		// start.
		Assert.False(red.IsPathConnected());
		Assert.False(red.AnimatePath());
		// Red's road runs from its entry at (0,0) through (1,0) and (2,0) to its exit at (2,1);
		// each cell is valid as the next step only once the one before it has been added.
		foreach (FreeFlow_Grid cell in new[] { cells.Find(1, 0), cells.Find(2, 0), cells.Find(2, 1) })
		{
			Assert.True(red.IsValidMove(cell));
			red.AddNode(cell);
		}
		bool arrived = false;
		// The first call starts the run and returns true; a second call while the train is running
		// returns false.
		Assert.True(red.AnimatePath(() => arrived = true));
		Assert.False(red.AnimatePath());
		Wait(0.5f);
		Assert.False(arrived);
		Wait(1.5f);
		// The callback has not run after 0.5 s but has run by 2 s, and the train then sits on the
		// exit cell with a z rotation of 180.
		Assert.True(arrived);
		Vector3 target = cells.Find(2, 1).GridTransform.position;
		Assert.Equal(new Vector2(target.x, target.y), (Vector2)red.trainTransfrom.position);
		Assert.Equal(180f, red.trainTransfrom.eulerAngles.z);
	}
}
