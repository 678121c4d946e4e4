/*
 * Holds one FreeFlow_ObstaclesData per obstacle kind, gives indexed access to them, and Reset
 * hides every pooled obstacle of every kind.
 */
using UnityEngine;

public class FreeFlow_Obstacles : PRIDALINSingleton<FreeFlow_Obstacles> {
	
	public FreeFlow_ObstaclesData[] obstaclesData;
	
	public FreeFlow_ObstaclesData GetObstacleData(int index) {
		return obstaclesData[index];
	}
	
	public void Reset () {
		for(int i = 0; i < obstaclesData.Length; i ++) {
			obstaclesData[i].DeactivateAllObstacles();
		}
	}
}
