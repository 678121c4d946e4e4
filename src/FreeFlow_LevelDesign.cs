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

	/// <summary>
	/// Polls once per second; with no trains, 0 == 0 ends the level immediately.
	/// </summary>
	System.Collections.IEnumerator CheckLevelComplete() {
		while(true) {
			int m_totalTrains = m_trainsDataInSessions.Count;
			int m_totalConnected = 0;

			for (int i = 0; i < m_totalTrains; i++) {
				if(m_trainsDataInSessions[i].IsPathConnected()) {
					m_totalConnected++;
				}
			}

			if(m_totalConnected == m_totalTrains) {
				//level finished
				if(onConnectedAllPaths == null) {
					Debug.LogError("No Listener Added to FreeFlow_LevelDesign.onConnectedAllPaths");
				} else {
					onConnectedAllPaths();
				}
				// Deactivation follows the callback, so a listener that calls StartGame is
				// overridden.
				m_isGameActive = false;
				
				yield break;
			}
			yield return new WaitForSeconds(1);
		}
	}

	public bool IsGameActive() {
		return m_isGameActive;
	}

	/// <summary>
	/// Call after placing trains; calling twice without Reset leaves the first coroutine running.
	/// </summary>
	public void StartGame() {
		m_isGameActive = true;
		m_checkLevelRoutine = StartCoroutine (CheckLevelComplete ());
	}
	
	/// <summary>
	/// The cell must exist; a null lookup throws at SetReserved.
	/// </summary>
	public void SetTrainEntryPoint(int x, int y, FreeFlow_TrainData data) {
		m_trainsDataInSessions.Add (data);
		

		data.Activate ( true);

		FreeFlow_Grid grid = PRIDALINSingleton<FreeFlow_GridManager>.Instance.Find(x, y);
		
		data.grid = grid;
		data.startGrid = grid;
		
		data.grid.SetReserved();
		// The hash ID lets the controller find this train from a click on the cell.
		grid.SetUserID(data.GetHashID());
		

		data.trainObj.transform.position = grid.GridCell.transform.position - Vector3.forward * 2;
		data.trainTransfrom.PixelPerfectQuad(1);
		
		// Multiplies the existing scale, so it relies on PixelPerfectQuad having set the base
		// first.
		data.trainObj.transform.localScale *= 0.6f * PRIDALINSingleton<FreeFlow_GridGenerator>.Instance.sizeOfCell;
		 
		grid.GridCell.GetComponent<Renderer>().sharedMaterial = data.RoadBlockMaterial;


	}
	
	public void SetTrainExitPoint(int x, int y, FreeFlow_TrainData data) {
		FreeFlow_Grid grid = PRIDALINSingleton<FreeFlow_GridManager>.Instance.Find (x, y);
	
		data.targetGrid = grid;

		// The exit cell carries the same ID but is not reserved.
		grid.SetUserID(data.GetHashID());
		
		data.targetObj.transform.position = grid.GridCell.transform.position - Vector3.forward;
		data.targetObj.transform.PixelPerfectQuad(1);
		
		data.targetObj.transform.localScale *= 0.8f * PRIDALINSingleton<FreeFlow_GridGenerator>.Instance.sizeOfCell;
		
	}
	
	/// <summary>
	/// Places one obstacle centered over the listed cells and stretched to their row and column
	/// span.
	/// </summary>
	public void SetObstacle(FreeFlow_GridValue[] values, FreeFlow_ObstaclesData data) {
		if(values == null) {
			Debug.LogError("SetObstacle values cannot be null");
			return;
		}
		GameObject obstacle = data.GetObstacle();
		Vector3 TempPos = Vector3.zero;
		float iLength = values.Length;

		List<int> Row = new List<int>();
		List<int> Col = new List<int>();

		int TempX = 0;
		int TempY = 0;
		for(int i = 0; i < values.Length; i++) {
			FreeFlow_Grid grid = PRIDALINSingleton<FreeFlow_GridManager>.Instance.Find(values[i].x, values[i].y);
			grid.SetReserved();
			grid.DisableRenderer();
			if (!Row.Contains (grid.X)) {
				Row.Add(grid.X);
				TempX++;
			}
			
			if (!Col.Contains (grid.Y)) {
				Col.Add(grid.Y);
				TempY++;
			}
			TempPos += grid.GridTransform.position;
		}
		// Center is the mean of the cell positions, e.g. cells at x 0 and 2 give 1.
		TempPos /= iLength;
		
		obstacle.transform.PixelPerfectQuad (1);
		obstacle.transform.position = TempPos - Vector3.forward ;

		Vector3 CurrentObstacleLocalScale = obstacle.transform.localScale;
		Vector3 CurrentObstacleLocalScale2 = Vector3.zero;
		CurrentObstacleLocalScale2 = new Vector3(TempX, TempY, 1);

		// The longer axis keeps its cell count, and the shorter one is scaled from the quad's
		// aspect: 1 column by 3 rows gives x = base.x/3*3.
		if(TempX < TempY){
			CurrentObstacleLocalScale2.x = ((CurrentObstacleLocalScale.x/CurrentObstacleLocalScale2.y) * TempY);
		} else {
			CurrentObstacleLocalScale2.y = ((CurrentObstacleLocalScale.y/CurrentObstacleLocalScale2.x) * TempX);
		}

		CurrentObstacleLocalScale2 *= PRIDALINSingleton<FreeFlow_GridGenerator>.Instance.sizeOfCell;


        obstacle.transform.localScale = CurrentObstacleLocalScale2;

		Row.Clear ();
		Col.Clear ();
		Row = null;
		Col = null;

        System.GC.Collect ();

    }
}
