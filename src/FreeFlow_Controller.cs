/*
 * Turns left-mouse input into train path drawing while a level is active. A press on a cell owned
 * by a train starts a drag of that train. Each later frame maps the pointer to a cell and appends
 * it to the train's path, and the release ends the drag. m_isDragginTrain and m_currentTrainData
 * carry that drag from frame to frame.
 */
using UnityEngine;

public class FreeFlow_Controller : PRIDALINSingleton<FreeFlow_Controller>
{	
	bool m_isDragginTrain;
	FreeFlow_Grid m_startGrid;
	FreeFlow_TrainData m_currentTrainData;
	FreeFlow_Grid m_lastGrid;

	public void OnTrainDragStarted(FreeFlow_TrainData trainData) {
		m_currentTrainData = trainData;
		m_isDragginTrain = true;
		m_startGrid = trainData.grid;
		trainData.grid.Parent = null;
	}

	public void OnTrainDragEnded(FreeFlow_TrainData trainData) {
		m_isDragginTrain = false;
		FreeFlow_Grid grid = trainData.grid;
		do {
			grid = grid.Next;
		} while(grid != null);
		m_currentTrainData = null;
	}

	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
		// A drag held while the level ends must not carry over into the next level.
		if(!PRIDALINSingleton<FreeFlow_LevelDesign>.Instance.IsGameActive()) {
			m_isDragginTrain = false;
			return;
		}
		bool mouseBtnUp = Input.GetMouseButtonUp(0);
		// The release is handled before the drag branch and returns, so the release frame never
		// appends a cell.
		if(mouseBtnUp && m_isDragginTrain && m_currentTrainData != null) {
			OnTrainDragEnded(m_currentTrainData);
			return;
		}
		if(m_isDragginTrain) {
			Vector2 mousePosition = Input.mousePosition;
			FreeFlow_GridValue gridIndex = PRIDALINSingleton<FreeFlow_GridGenerator>.Instance.GetGridIndex(mousePosition);
			FreeFlow_Grid grid = PRIDALINSingleton<FreeFlow_GridManager>.Instance.Find(gridIndex.x, gridIndex.y);
			// A cell is appended only if it differs from the train's last cell, is not already on
			// its path and passes IsValidMove, and only while the path's last cell is not yet the
			// target; once the target is reached, further dragging adds nothing.
			if(grid != null && !grid.isEqualTo(m_currentTrainData.lastGrid) && !m_currentTrainData.IsOverlapping(grid) && m_currentTrainData.IsValidMove(grid)
			  && !m_currentTrainData.targetGrid.isEqualTo(m_currentTrainData.lastGrid)) {
				m_currentTrainData.AddNode(grid);
			}
		} else
		if(Input.GetMouseButtonDown(0)) {
			Vector2 mousePosition = Input.mousePosition;
			FreeFlow_GridValue gridIndex = PRIDALINSingleton<FreeFlow_GridGenerator>.Instance.GetGridIndex(mousePosition);
			FreeFlow_Grid grid = PRIDALINSingleton<FreeFlow_GridManager>.Instance.Find(gridIndex.x, gridIndex.y);
			if(grid != null) {
				int gridHashID = grid.GetUserID();
				// A user ID of -1 means the cell has no owner; entry and exit cells both carry the
				// train's hash ID, so pressing either one picks up that train.
				if(gridHashID != -1) {
					FreeFlow_TrainData trainData = FreeFlow_Train.Instance.Find(gridHashID);
					if(trainData != null) {
						OnTrainDragStarted(trainData);
					}
				}
			}
		}
		
	}
}
