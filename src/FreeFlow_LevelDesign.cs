/*
 * Runs a level: records each train's entry and exit cells, stretches obstacles over groups of
 * cells and watches for completion. StartGame marks the game active and starts a coroutine that
 * counts connected train paths once a second. When every registered train is connected, the
 * coroutine raises onConnectedAllPaths and ends the game. Reset stops that coroutine and forgets
 * the trains, and FreeFlow_GridGenerator.Create calls it before building a new grid.
 */
using UnityEngine;
using System.Collections.Generic;
using PRIDALIN;

public class FreeFlow_LevelDesign : PRIDALINSingleton<FreeFlow_LevelDesign> {
	 
	int m_totalConnectedPath;
	List<FreeFlow_TrainData> m_trainsDataInSessions = new List<FreeFlow_TrainData> ();

	public delegate void OnConnectedAllPaths();
	public OnConnectedAllPaths onConnectedAllPaths ;

	bool m_isGameActive;
	Coroutine m_checkLevelRoutine;

	public void Reset () {
		m_isGameActive = false;
		m_trainsDataInSessions.Clear ();
		// Stopping the old coroutine keeps a previous level's check from raising the completion
		// event during the next level.
		if (m_checkLevelRoutine != null) {
			StopCoroutine (m_checkLevelRoutine);
			m_checkLevelRoutine = null;
		}
	}

	public int totalTrains {
		get {
			return m_trainsDataInSessions.Count;
		}
	}

	System.Collections.IEnumerator CheckLevelComplete() {
		while(true) {
			int trainCount = m_trainsDataInSessions.Count;
			int connectedCount = 0;

			for (int i = 0; i < trainCount; i++) {
				if(m_trainsDataInSessions[i].IsPathConnected()) {
					connectedCount++;
				}
			}

			// With no trains registered both counts are 0, so the level finishes on the first
			// check.
			if(connectedCount == trainCount) {
				//level finished
				if(onConnectedAllPaths == null) {
					Debug.LogError("No Listener Added to FreeFlow_LevelDesign.onConnectedAllPaths");
				} else {
					onConnectedAllPaths();
				}
				m_isGameActive = false;
				
				yield break;
			}
			yield return new WaitForSeconds(1);
		}
	}

	public bool IsGameActive() {
		return m_isGameActive;
	}

	public void StartGame() {
		m_isGameActive = true;
		m_checkLevelRoutine = StartCoroutine (CheckLevelComplete ());
	}
	
	public void SetTrainEntryPoint(int x, int y, FreeFlow_TrainData data) {
		m_trainsDataInSessions.Add (data);
		

		data.Activate ( true);

		// The coordinates must name an existing cell, since the result is used without a null
		// check.
		FreeFlow_Grid grid = PRIDALINSingleton<FreeFlow_GridManager>.Instance.Find(x, y);
		
		data.grid = grid;
		data.startGrid = grid;
		
		data.grid.SetReserved();
		// The hash ID marks this cell as owned by the train, which is how FreeFlow_Controller
		// finds the train under a press.
		grid.SetUserID(data.GetHashID());
		

		// The train sits 2 units along -z from its cell and the exit marker 1 unit, so the two are
		// kept at separate depths.
		data.trainObj.transform.position = grid.GridCell.transform.position - Vector3.forward * 2;
		data.trainTransfrom.PixelPerfectQuad(1);
		
		// The factor multiplies the scale left by PixelPerfectQuad and includes the cell size; the
		// exit marker uses 0.8 instead of 0.6.
		data.trainObj.transform.localScale *= 0.6f * PRIDALINSingleton<FreeFlow_GridGenerator>.Instance.sizeOfCell;
		 
		// Assigning sharedMaterial swaps the material reference on the entry cell only.
		grid.GridCell.GetComponent<Renderer>().sharedMaterial = data.RoadBlockMaterial;


	}
	
	public void SetTrainExitPoint(int x, int y, FreeFlow_TrainData data) {
		FreeFlow_Grid grid = PRIDALINSingleton<FreeFlow_GridManager>.Instance.Find (x, y);
	
		data.targetGrid = grid;

		grid.SetUserID(data.GetHashID());
		
		data.targetObj.transform.position = grid.GridCell.transform.position - Vector3.forward;
		data.targetObj.transform.PixelPerfectQuad(1);
		
		data.targetObj.transform.localScale *= 0.8f * PRIDALINSingleton<FreeFlow_GridGenerator>.Instance.sizeOfCell;
		
	}
	
	/// <summary>
	/// Hides and reserves each listed cell and stretches one pooled obstacle over them, centred on
	/// the average of their positions; values must be non-empty, because the sum is divided by its
	/// length, and every entry must name an existing cell.
	/// </summary>
	public void SetObstacle(FreeFlow_GridValue[] values, FreeFlow_ObstaclesData data) {
		if(values == null) {
			Debug.LogError("SetObstacle values cannot be null");
			return;
		}
		GameObject obstacle = data.GetObstacle();
		Vector3 center = Vector3.zero;

		List<int> columns = new List<int>();
		List<int> rows = new List<int>();

		int columnCount = 0;
		int rowCount = 0;
		for(int i = 0; i < values.Length; i++) {
			FreeFlow_Grid grid = PRIDALINSingleton<FreeFlow_GridManager>.Instance.Find(values[i].x, values[i].y);
			grid.SetReserved();
			grid.DisableRenderer();
			if (!columns.Contains (grid.X)) {
				columns.Add(grid.X);
				columnCount++;
			}
			
			if (!rows.Contains (grid.Y)) {
				rows.Add(grid.Y);
				rowCount++;
			}
			center += grid.GridTransform.position;
		}
		center /= values.Length;
		
		obstacle.transform.PixelPerfectQuad (1);
		obstacle.transform.position = center - Vector3.forward ;

		Vector3 baseScale = obstacle.transform.localScale;
		Vector3 scale = new Vector3(columnCount, rowCount, 1);

		// A vertical run of three cells gives 1 column and 3 rows, so scale.x becomes
		// baseScale.x/3*3 = baseScale.x, giving (baseScale.x, 3, 1) before the cell-size factor; a
		// horizontal run of three gives (3, baseScale.y, 1), and a 2x2 block takes the else branch
		// and gives (2, baseScale.y, 1).
		if(columnCount < rowCount){
			scale.x = ((baseScale.x/scale.y) * rowCount);
		} else {
			scale.y = ((baseScale.y/scale.x) * columnCount);
		}

		scale *= PRIDALINSingleton<FreeFlow_GridGenerator>.Instance.sizeOfCell;


        obstacle.transform.localScale = scale;

		columns.Clear ();
		rows.Clear ();
		columns = null;
		rows = null;

        System.GC.Collect ();

    }
}
