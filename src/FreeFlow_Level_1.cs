using UnityEngine;

public class FreeFlow_Level_1 : MonoBehaviour
{
	
	FreeFlow_TrainData train1;
	FreeFlow_TrainData train2;

	int totalTrainReached;

	void Start()
	{
		// Builds a 5 by 4 grid; cells are addressed from X 0 to 4 and Y 0 to 3.
		FreeFlow_GridGenerator.Instance.Create(5, 4, 2, transform); // width and height are width of cell in pixels


		//##### ADD TRAIN 1 DETAILS TO A LEVEL #####
		// index of train for design purpose only
		train1 = FreeFlow_Train.Instance.trainsData[0];

		// i want to have entry point for train on X = 0, Y = 1  & exit point at X = 4, Y = 1
		FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(0, 1, train1);
		FreeFlow_LevelDesign.Instance.SetTrainExitPoint(4, 1, train1);

		
		//##### ADD TRAIN 2 DETAILS TO A LEVEL #####
		// index of train for design purpose only
		train2 = FreeFlow_Train.Instance.trainsData[1];
		
		// i want to have entry point for train on X = 0, Y = 2  & exit point at X = 4, Y = 2
		FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(0, 2, train2);
		FreeFlow_LevelDesign.Instance.SetTrainExitPoint(4, 2, train2);
		
		// Obstacles at (2,1) and (2,2) split the middle rows, so both trains must route around
		// them.
		FreeFlow_GridValue[] obstacleCells1 = new FreeFlow_GridValue[]{new FreeFlow_GridValue(2,1), new FreeFlow_GridValue(2,2)};
		FreeFlow_LevelDesign.Instance.SetObstacle(obstacleCells1, FreeFlow_Obstacles.Instance.GetObstacleData(3));
		
		FreeFlow_GridValue[] obstacleCells2 = new FreeFlow_GridValue[]{new FreeFlow_GridValue(4,3)};
		FreeFlow_LevelDesign.Instance.SetObstacle(obstacleCells2, FreeFlow_Obstacles.Instance.GetObstacleData(2));
		

		FreeFlow_LevelDesign.Instance.StartGame();

		totalTrainReached = 0;
		// Hooked only after StartGame, so the callback is not set during setup.
		FreeFlow_LevelDesign.Instance.onConnectedAllPaths = AllPathsConnected;
	}

	void AllPathsConnected()
	{
		// Each train reports back through its own callback; AnimatePath returns false and never
		// calls back if a path is not connected or already moving.
		train1.AnimatePath(delegate() {
			TrainReached(train1);
		});

		train2.AnimatePath(delegate() {
			TrainReached(train2);
		});
	}

	
	void TrainReached(FreeFlow_TrainData data)
	{
		totalTrainReached ++;
		Debug.Log("Particles At " + data.trainTransfrom.position);



		// The next level loads only once every train counted by totalTrains has reached its
		// target.
		if (totalTrainReached == FreeFlow_LevelDesign.Instance.totalTrains)
		{

			FreeFlowLevelMgr.Instance.LoadLevel(2);

		}
	}
}
