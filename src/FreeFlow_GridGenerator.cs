/*
 * Builds the playfield and maps screen positions to cell indices. Create clears the train,
 * obstacle, level and cell registries and destroys the previous grid. It then clones a hidden
 * template plane once per cell and registers a FreeFlow_Grid for each. It also places a marker at
 * the outer lower-left corner of cell (0,0), which GetGridIndex uses as its origin, so Create must
 * run before any lookup.
 */
using UnityEngine;
using PRIDALIN;

public class FreeFlow_GridGenerator : PRIDALINSingleton<FreeFlow_GridGenerator>{
	public Camera fromCamera;

	static Transform m_freeFlowGroup;
	public static Transform FreeFlowGroup {
		get{
			// Looked up by name once and cached, so the scene must contain an object called
			// "FreeFlowGroup".
			if(m_freeFlowGroup == null) {
				m_freeFlowGroup = GameObject.Find("FreeFlowGroup").transform;
			}
			return m_freeFlowGroup;
		}
	}
	
	public Texture2D gridTexture ;
	GameObject baseGrid;
	Transform m_centerParent;

	Transform m_firstCellLeftLowerCorner;
	
	FreeFlow_GridValue m_noOfGrids;
	float m_SizeOfCell;

	GameObject GridParent;

	void CreateBaseGrid() {
		// The template stays inactive so it never shows itself; each clone is activated only after
		// it has been placed.
		if(!baseGrid) {
			baseGrid = GameObject.CreatePrimitive(PrimitiveType.Plane);
			baseGrid.name = "BaseGrid";
			baseGrid.transform.parent = FreeFlowGroup;
			baseGrid.SetActive(false);
			Material material = new Material(Shader.Find("Unlit/Transparent"));
			material.mainTexture = gridTexture;
			baseGrid.GetComponent<Renderer>().sharedMaterial = material;
		}
	}
	public float sizeOfCell {
		get {
			return m_SizeOfCell;
		}
	}
	
	void Start(){
	}

	/// <summary>
	/// Cell index is floor of the position relative to the first cell's lower-left corner, in cell
	/// units, so -0.4 maps to column -1, which holds no cell.
	/// </summary>
	public FreeFlow_GridValue GetGridIndex(Vector3 mousePosition) {
		Ray ray = fromCamera.ScreenPointToRay(mousePosition);
		// Takes the point 1000 units along the camera ray; only its x and y in the marker's space
		// are used.
		Vector3 target = ray.GetPoint(1000);
		// The marker is a child of a cell scaled by size, and cells sit size apart, so one local
		// unit of the marker equals one cell step; for example a local x of 2.7 lands in column 2.
		Vector3 localPosition = m_firstCellLeftLowerCorner.InverseTransformPoint(target);
		FreeFlow_GridValue gridValue = new FreeFlow_GridValue();
		gridValue.x = Mathf.FloorToInt(localPosition.x);
		gridValue.y = Mathf.FloorToInt(localPosition.y);
		return gridValue;
	}

	public void Create(int cellsX, int cellsY, float size, Transform centerParent) {
		FreeFlow_Train.Instance.Reset();
		PRIDALINSingleton<FreeFlow_Obstacles>.Instance.Reset();
		PRIDALINSingleton<FreeFlow_LevelDesign>.Instance.Reset();
		PRIDALINSingleton<FreeFlow_GridManager>.Instance.Reset();

        if (GridParent) {
			GameObject.Destroy(GridParent);
			Resources.UnloadUnusedAssets();
			System.GC.Collect ();
		}
		
		CreateBaseGrid();
		
		m_SizeOfCell = size;
		m_centerParent = centerParent;
		m_noOfGrids = new FreeFlow_GridValue();
		m_noOfGrids.x = cellsX;
		m_noOfGrids.y = cellsY;
		
		GameObject gridParent = new GameObject("GridParent");
		GridParent = gridParent;
		Transform _parent = gridParent.transform;
		
		for(int i = 0; i < cellsX; i++) {
			for(int j = 0; j < cellsY; j++) {
				GameObject cell = (GameObject)GameObject.Instantiate(baseGrid);
				cell.transform.parent = _parent;
				if(i == 0 && j == 0) {
					GameObject cornerObj = new GameObject("m_firstCellLeftLowerCorner");
					cornerObj.transform.parent = cell.transform;
					// Half a step left and down from the centre of cell (0,0), so cell (i,j)
					// covers local x from i to i+1 and local y from j to j+1.
					cornerObj.transform.localPosition = new Vector3 (-0.5f,-0.5f,0);
					m_firstCellLeftLowerCorner = cornerObj.transform;
				}
				cell.name = "Grid (" + i + "," + j + ")";
				cell.transform.localPosition = new Vector3(i, j, 0) * size;
				cell.transform.localScale = Vector3.one * size;
				
				FreeFlow_Grid gridCell = new FreeFlow_Grid(i,j);
				gridCell.GridCell = cell;
				// The constructor has already registered this cell, and Add ignores a duplicate,
				// so this call leaves the list unchanged.
				PRIDALINSingleton<FreeFlow_GridManager>.Instance.Add(gridCell);
				cell.SetActive(true);
			}
		}
		
		_parent.CenterOnChildren ();
		gridParent.transform.position = centerParent.position;
	}
	
	

}
