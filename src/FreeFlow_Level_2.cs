using UnityEngine;

public class FreeFlow_Level_2 : MonoBehaviour
{
	
	FreeFlow_TrainData train1;
	FreeFlow_TrainData train2;
	
	int totalTrainReached;
	
	void Start()
	{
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

		// Explicitly shown here because the second train may have been reset and hidden by the
		// previous level.
		train2.Activate(true);
		
		// i want to have entry point for train on X = 0, Y = 3  & exit point at X = 4, Y = 2
		FreeFlow_LevelDesign.Instance.SetTrainEntryPoint(0, 3, train2);
		FreeFlow_LevelDesign.Instance.SetTrainExitPoint(4, 2, train2);
		
		FreeFlow_GridValue[] obstacleCells1 = new FreeFlow_GridValue[]{new FreeFlow_GridValue(2,1), new FreeFlow_GridValue(2,2)};
		FreeFlow_LevelDesign.Instance.SetObstacle(obstacleCells1, FreeFlow_Obstacles.Instance.GetObstacleData(3));
		
		FreeFlow_GridValue[] obstacleCells2 = new FreeFlow_GridValue[]{new FreeFlow_GridValue(4,3)};
		FreeFlow_LevelDesign.Instance.SetObstacle(obstacleCells2, FreeFlow_Obstacles.Instance.GetObstacleData(2));
		
		
		FreeFlow_LevelDesign.Instance.StartGame();
		
		totalTrainReached = 0;
		FreeFlow_LevelDesign.Instance.onConnectedAllPaths = AllPathsConnected;
	}
	
	void AllPathsConnected()
	{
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
		
		// This is the last level handled; reaching every target only logs.
		if (totalTrainReached == FreeFlow_LevelDesign.Instance.totalTrains)
		{


			Debug.Log(" Load Level 3 ");

		}
	}
}
