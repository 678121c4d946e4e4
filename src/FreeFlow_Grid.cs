/*
 * Describes one grid cell: its column X and row Y, the scene object drawn for it, a reserved flag,
 * and the ID of the train that owns it, with -1 meaning none. Creating a cell registers it with
 * FreeFlow_GridManager, and the cell's transform and renderer are fetched from GridCell on first
 * use and then cached.
 */
using UnityEngine;

[System.Serializable]
public class FreeFlow_Grid{
	public FreeFlow_Grid Parent;
	public FreeFlow_Grid Next;

	public int X;
	public int Y;

	public GameObject GridCell;
	Transform m_gridCellTransform;
	Renderer m_GridCellRenderer;
	bool m_isReserved;

	int m_userID = -1;

	public FreeFlow_Grid (int x, int y) {
		this.X = x;
		this.Y = y;
		PRIDALINSingleton<FreeFlow_GridManager>.Instance.Add(this);
	}

	~FreeFlow_Grid () {
		Parent = null;
		Next = null;

		GridCell = null;
	}

	public Transform GridTransform {
		get
        {
			if(m_gridCellTransform == null) {
				m_gridCellTransform = GridCell.transform;
			}
			return m_gridCellTransform;
		}
	}
	public Renderer gridCellRenderer {
		get{
			if(m_GridCellRenderer == null) {
				m_GridCellRenderer = GridCell.GetComponent<Renderer>();
			}
			return m_GridCellRenderer;
		}
	}

	public void EnableRenderer () {
		gridCellRenderer.enabled = true;
	}

	public void DisableRenderer () {
		gridCellRenderer.enabled = false;
	}
	
	public bool isEqualTo(FreeFlow_Grid o){
		// Compares coordinates rather than references, so two separate cell objects at the same
		// position count as equal; o must not be null.
		return (X == o.X && Y == o.Y);
	}

	public bool IsReserved() {
		return m_isReserved;
	}

	public void SetReserved() {
		m_isReserved = true;
	}

	public void ResetUserIDs () {
		m_userID = -1;
	}

	public int GetUserID() {
		return m_userID;
	}
	
	public void SetUserID(int userID) {
		this.m_userID = userID;
	}
}
