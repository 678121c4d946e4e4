/*
 * Holds one train's quads and its drawn path, a linked list of FreeFlow_Grid cells from grid (the
 * head) to lastGrid (the tail). The train, target and road-base quads are built on first use, and
 * road pieces come from two per-train pools that are hidden and reused, not destroyed. AddNode
 * appends a cell and IsOverlapping cuts the path back to a revisited cell; both then hide every
 * road and redraw the whole path with CreatePath. IsValidMove decides whether a cell may be
 * appended, and AnimatePath starts only once the tail matches targetGrid. Obj_Road must be set, as
 * Cache does, before any straight road is requested.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using PRIDALIN;

[System.Serializable]
public class FreeFlow_TrainData
{

	public Texture2D trainTexture;
	public Texture2D targetTexture;
	public Texture2D Road;
	public Texture2D StartRoadBlock;

	Material m_roadBlockMaterial;
	GameObject m_trainObj;
	Transform m_trainTransform;
	GameObject m_targetObj;

	[HideInInspector]
	public
    GameObject Obj_Road;

	[HideInInspector]
	public
    GameObject Obj_RoadCurved;

	List<GameObject> m_curvePatchPool = new List<GameObject>();
	List<GameObject> m_roadObjPool = new List<GameObject>();

	FreeFlow_Grid m_grid ;
	FreeFlow_Grid m_lastGrid ;

	public bool m_isAnimating = false;
        
	/// <summary>
	/// -1 means the ID has not been computed yet. Cells store this ID as their owner, and
	/// IsValidMove treats a cell with ID -1 as free.
	/// </summary>
	int m_hashID = -1;

	// for level designWork
	public
	FreeFlow_Grid startGrid;
	public
	FreeFlow_Grid targetGrid;

    /// <summary>
    /// Clearing m_lastGrid makes the next read of lastGrid fall back to the head grid, so a new
    /// path starts there.
    /// </summary>
    public void Reset()
    {

        m_lastGrid = null;
        HideAllRoads();
        Activate(false);
    }

    public void Activate(bool active)
    {
        // Both properties build their quad if it is missing, so this call can create objects.
        targetObj.SetActive(active);
        trainObj.SetActive(active);
    }


    [HideInInspector]
	public
	Material RoadBlockMaterial 
	{
		get
		{
			if (m_roadBlockMaterial == null)
			{
				// The material is made once, on first read, and is then shared.
				m_roadBlockMaterial = new Material(Shader.Find("Unlit/Texture"));
				m_roadBlockMaterial.mainTexture = StartRoadBlock;
			}

			return m_roadBlockMaterial;
		}
	}

	public
	GameObject trainObj
	{

		get
		{
			if (m_trainObj == null)
			{
				m_trainObj = GameObject.CreatePrimitive(PrimitiveType.Quad);
				m_trainObj.name = "Train-" + GetHashCode();


				m_trainObj.transform.parent = FreeFlow_GridGenerator.FreeFlowGroup;

				GameObject.Destroy(m_trainObj.GetComponent<Collider>());
				Material mat = new Material(Shader.Find("Unlit/Transparent"));
				mat.mainTexture = trainTexture;
				m_trainObj.GetComponent<Renderer>().sharedMaterial = mat;

				m_trainObj.transform.PixelPerfectQuad();

			}
			 
			return m_trainObj;
		}
		
	}

	public
	Transform trainTransfrom
	{
		get{

			if (m_trainTransform == null)
			{
				m_trainTransform = trainObj.transform;
			}

			return m_trainTransform;
		}
	}

	public
	GameObject targetObj
	{
		get
		{
			if (m_targetObj == null)
			{
				m_targetObj = GameObject.CreatePrimitive(PrimitiveType.Quad);
				GameObject.Destroy(m_targetObj.GetComponent<Collider>());

				m_targetObj.transform.parent = FreeFlow_GridGenerator.FreeFlowGroup;

				m_targetObj.name = "Target_" + GetHashID();
				Material mat = new Material(Shader.Find("Unlit/Transparent"));
				mat.mainTexture = targetTexture;
				m_targetObj.GetComponent<Renderer>().sharedMaterial = mat;

				// This reads the property again, but m_targetObj is already set, so it returns the
				// same object and does not recurse further.
				targetObj.transform.PixelPerfectQuad();
			}
			
			return m_targetObj;
		}
		
	}

	void HidePatchRoads()
	{

		for (int i = 0; i < m_curvePatchPool.Count; i++)
			m_curvePatchPool [i].SetActive(false);
	}

	public
	GameObject GetCurvePatchRoad()
	{
		GameObject go = null;
		
		for (int i = 0; i < m_curvePatchPool.Count; i++)
		{
			if (m_curvePatchPool[i].activeInHierarchy == false)
			{
				go = m_curvePatchPool[i];
				break;
			}
		}
		
		if (go == null)
		{
			// A new patch is a clone of the scene object "RoadPatch_Exported". Its uniform scale
			// copies the y scale of the first straight road, so at least one straight road must
			// exist first.
			go = GameObject.Instantiate(GameObject.Find("RoadPatch_Exported")) as GameObject;


			go.transform.parent = FreeFlow_GridGenerator.FreeFlowGroup;
			m_curvePatchPool.Add(go);

			go.name = "RoadPatch_" + GetHashID();
			Material mat = new Material(Shader.Find("Unlit/Transparent"));
			mat.mainTexture = Road;
			go.GetComponent<Renderer>().sharedMaterial = mat;
			Vector3 scale = m_roadObjPool[0].transform.localScale;
			go.transform.localScale =  scale.y * Vector3.one;

		}

		go.SetActive(true);
		return go;
	}
	
	public
	GameObject GetStraightRoad()
	{
		GameObject go = null;

		for (int i = 0; i < m_roadObjPool.Count; i++)
		{
			if (m_roadObjPool[i].activeInHierarchy == false)
			{
				go = m_roadObjPool[i];
				break;
			}
		}
		
		if (go == null)
		{
			go = GameObject.Instantiate(Obj_Road) as GameObject;

			go.transform.parent = FreeFlow_GridGenerator.FreeFlowGroup;

			GameObject.Destroy(go.GetComponent<Collider>());

			m_roadObjPool.Add(go);

			go.transform.PixelPerfectQuad();

			go.name = "RoadStraight_" + GetHashID();
			Vector3 ls = go.transform.localScale;
			// oneScale keeps the quad's height-to-width ratio. The width is set to half a cell
			// because CreatePath places each piece at ±0.25 cell, so each piece covers one half.
			// For example, with a scale of (4,1), sizeOfCell 2 and a multiplier of 2: oneScale is
			// 0.25, x becomes 1 and y becomes 0.25·1·2 = 0.5.
			float oneScale = ls.y / ls.x;
			ls.x = FreeFlow_GridGenerator.Instance.sizeOfCell * 0.5f;
			ls.y = oneScale * ls.x * FreeFlow_Train.Instance.roadWidthMultiplier;
			go.transform.localScale = ls;
		}
		
		go.SetActive(true);
		return go;
	}

	public
	void HideAllStraightRoad()
	{
		for (int i = 0; i < m_roadObjPool.Count; i++)
		{
			m_roadObjPool[i].SetActive(false);
		}
	}

	public
	void HideAllRoads()
	{
		HideAllStraightRoad();
		HidePatchRoads();
	}

	public
	FreeFlow_Grid grid
	{
		get
		{
			return m_grid;
		}

		set
		{
			m_grid = value;
		}
	}

	public
	FreeFlow_Grid lastGrid
	{
		get
		{
			if (m_lastGrid == null)
			{
				// An empty tail falls back to the head, so a path of one cell ends at its start.
				m_lastGrid = m_grid;
			}

			return m_lastGrid;
		}

		set
		{
			m_lastGrid = value;
			// Assigning the tail also turns the head cell to face its next cell.
			Set();
		}
	}

	
	public
	int GetHashID()
	{
		if (m_hashID == -1)
		{
			m_hashID = GetHashCode();
		}

		return m_hashID;
	}

	public
	void AddNode(FreeFlow_Grid lstNode)
	{

		// This uses the field, not the property, so m_lastGrid must already be non-null. Reading
		// or assigning lastGrid makes sure of that. The cell is stamped with this train's ID and
		// becomes the new tail.
		lstNode.SetUserID(GetHashID());
		lstNode.Next = null;
		lstNode.Parent = m_lastGrid;
		m_lastGrid.Next = lstNode;

		m_lastGrid = null;
		m_lastGrid = lstNode;

		// remove created roads
		HideAllRoads();
		// create new set of roads
		CreatePath();
	}

	/// <summary>
	/// Gets the z angle pointing from the given grid towards its next grid.
	/// </summary>
	/// <returns>
	/// Returns -999 if there is no next grid, else the z angle
	/// </returns>
	/// <param name='thegrid'>
	/// grid to start from
	/// </param>
	public
	float GetNextZAngle(FreeFlow_Grid thegrid)
	{
		// Example: from (1,1), a next cell of (2,1) gives 90, (0,1) gives -90, (1,0) gives 0 and
		// (1,2) gives 180. -999 marks a cell with no next cell.
		if (thegrid.Next != null)
		{
			if (thegrid.Next.X != thegrid.X) // x change, so x is changing
			{
				return thegrid.Next.X < thegrid.X ? -90 : 90;
			}
			else // y is changing
			{
				return thegrid.Next.Y < thegrid.Y ? 0 : 180;
			}
		}

		return -999;
	}

	/// <summary>
	/// Determines whether this instance is path connected.
	/// </summary>
	/// <returns>
	/// <c>true</c> if this instance is path connected; otherwise, <c>false</c>.
	/// </returns>
	public
	bool IsPathConnected()
	{

		return lastGrid.isEqualTo(targetGrid);
	}

	/// <summary>
	/// Animates the path.
	/// </summary>
	/// <returns>
	/// <c>true</c> if the animation was started; otherwise, <c>false</c>.
	/// </returns>
	public
	bool AnimatePath(Action action = null)
	{
		// The flag stops a second animation from starting while one is running; it is cleared by
		// the first callback given to AnimateTrain.
		if (IsPathConnected() && m_isAnimating == false )
		{
			m_isAnimating = true;


			// The train jumps to the start cell's x and y but keeps its own z, so its depth does
			// not change.
			Vector3 xyPos = startGrid.GridTransform.position;
			xyPos.z = trainTransfrom.position.z;
            trainTransfrom.position = xyPos;

			FreeFlow_Train.Instance.AnimateTrain(this, 
			                                     delegate() {
				m_isAnimating = false;
			}, action);

			return true;
		}

		return false;

	}

	/// <summary>
	/// Creates the road objects along the path
	/// </summary>
	void CreatePath()
	{
		// The train first turns to face from the head toward its next cell, using the same angle
		// mapping as GetNextZAngle. Then each cell after the head gets road pieces.
		FreeFlow_Grid temp = grid;


		// line to change the rotation of train
		if (grid.Next != null)
		{
			if (grid.Next.X != temp.X) // x change, so x is changing
			{
				if (grid.Next.X < temp.X)
				{
					trainObj.transform.eulerAngles = new Vector3(0, 0, -90);
				}
				else
				{
					trainObj.transform.eulerAngles = new Vector3(0, 0, 90);
				}
			}
			else // y is changing
			{
				if (grid.Next.Y < temp.Y)
				{
					trainObj.transform.eulerAngles = new Vector3(0, 0, 0);
				}
				else
				{
					trainObj.transform.eulerAngles = new Vector3(0, 0, 180);
				}
			}
		}

		// The head cell itself gets no road, and a path of one cell stops here.
		temp = temp.Next;

		if (temp == null)
		{
			return;
		}

		do
		{
			bool bChangeRot = false;
			// A middle cell gets two half-cell pieces: one on the side toward its parent and one
			// on the side toward its next cell.
			if (temp.Next != null)
			{
				GameObject newRoad = GetStraightRoad();

				Vector3 rot = new Vector3(0,0,90);
				Vector3 pos = Vector3.up;
				if (temp.Parent != null)
				{
					bChangeRot = true;
					if (temp.Parent.Y == temp.Y)
					{
						rot = new Vector3(0,0,0);
						pos = Vector3.right;
						// Example: the parent is (0,1) and this cell is (1,1). They share Y and
						// the parent's X is lower, so pos stays right and the piece sits at centre
						// − 0.25·size·right. That is the left half, facing the parent.
						if (temp.Parent.X > temp.X)
							pos = -pos;
					}
					else if (temp.Parent.Y > temp.Y)
					{
						pos = -pos;
					}
				}

                // The z offset of −0.1 lifts the road off the cell's plane.
                newRoad.transform.position = temp.GridCell.transform.position - FreeFlow_GridGenerator.Instance.sizeOfCell * pos * 0.25f - Vector3.forward * 0.1f;
				GameObject newRoad2 = GetStraightRoad();

				// When the cell is not a corner, rot and pos still hold the parent-based values.
				// The second piece then lands on the opposite half, which continues the straight
				// line.
				if(bChangeRot)
				{
					newRoad.transform.localEulerAngles = rot;
				}

				bool bPatch = false;
				// A corner is a cell whose parent and next cell differ in both X and Y.
				if (temp.Next != null && 
				    temp.Parent != null &&
				    temp.Parent.X != temp.Next.X && 
				    temp.Parent.Y != temp.Next.Y)
				{
					bPatch = true;
					rot = new Vector3(0,0,90);
					pos = Vector3.up;
					// For the next cell, pos points toward that cell and is added. For the parent,
					// pos points away from it and is subtracted, so both pieces face their
					// neighbours.
					if (temp.Next.Y == temp.Y)
					{
						rot = new Vector3(0,0,0);
						pos = Vector3.right;
						if (temp.Next.X < temp.X)
							pos = -pos;
					}
					else if (temp.Next.Y < temp.Y)
					{
						pos = -pos;
					}
				}
                newRoad2.transform.position = temp.GridCell.transform.position + FreeFlow_GridGenerator.Instance.sizeOfCell * pos * 0.25f - Vector3.forward * 0.1f;
                
				if(bChangeRot)
				{
					newRoad2.transform.localEulerAngles = rot;
				}

				if(bPatch)
				{
					var patch = GetCurvePatchRoad();
                    // The patch sits at z −0.5, further from the cell plane than the roads at
                    // −0.1, and covers the corner joint.
                    patch.transform.position = temp.GridCell.transform.position - Vector3.forward * 0.5f;
				}
			}
			else
			{

				// The tail cell gets only the half piece toward its parent.
				GameObject newRoad = GetStraightRoad();
				
				Vector3 rot = new Vector3(0,0,90);
				Vector3 pos = Vector3.up;
				if (temp.Parent != null)
				{
					bChangeRot = true;
					if (temp.Parent.Y == temp.Y)
					{
						rot = new Vector3(0,0,0);
						pos = Vector3.right;
						if (temp.Parent.X > temp.X)
							pos = -pos;
					}
					else if (temp.Parent.Y > temp.Y)
					{
						pos = -pos;
					}
				}

                newRoad.transform.position = temp.GridCell.transform.position - FreeFlow_GridGenerator.Instance.sizeOfCell * pos * 0.25f - Vector3.forward * 0.1f;

				if(bChangeRot)
				{
					newRoad.transform.localEulerAngles = rot;
				}
			}
			
			temp = temp.Next;
			
		} while(temp != null);
	}

	


	/// <summary>
	/// This turns the head cell's GridCell toward its next cell, using the same angle mapping as
	/// GetNextZAngle. It does nothing when the head has no next cell.
	/// </summary>
	void Set()
	{

		if (m_grid.Next != null)
		{

			FreeFlow_Grid temp = m_grid.Next;

			if (temp.X != m_grid.X) // x change, so x is changing
			{
				if (temp.X < m_grid.X)
				{
					m_grid.GridCell.transform.localEulerAngles = new Vector3(0, 0, -90);
				}
				else
				{
					m_grid.GridCell.transform.localEulerAngles = new Vector3(0, 0, 90);
				}
			}
			else // y is changing
			{
				if (temp.Y < m_grid.Y)
				{
					m_grid.GridCell.transform.localEulerAngles = new Vector3(0, 0, 0);
				}
				else
				{
					m_grid.GridCell.transform.localEulerAngles = new Vector3(0, 0, 180);
				}
			}
		}
	}

	/// <summary>
	/// Determines whether the given move is valid move
	/// </summary>
	/// <returns>
	/// 	<c>true</c> the grid is valid to create new path; otherwise, <c>false</c>.
	/// </returns>
	/// <param name='toCheck'>
	/// The grid to check.
	/// </param>
	public
	bool IsValidMove(FreeFlow_Grid toCheck)
	{

		// A cell is rejected if another train owns it, if it is reserved, if it is diagonal to the
		// tail, or if it is more than one step away. Example: with the tail at (1,1), (1,2)
		// passes, (2,2) fails as diagonal and (1,3) fails as too far.
		if (toCheck.GetUserID() != GetHashID() && toCheck.GetUserID() != -1)
		{
			return false;
		}

		if (toCheck.IsReserved())
		{
			return false;
		}

		if (m_lastGrid.X != toCheck.X && m_lastGrid.Y != toCheck.Y )
		{

			return false;
		}

		if (Mathf.Abs ( m_lastGrid.X - toCheck.X ) > 1 || 
		    Mathf.Abs ( m_lastGrid.Y - toCheck.Y) >  1)
		{
			return false;
		}

		return true;
	}
	
	/// <summary>
	/// Determines whether the given grid is already part of the path; if so, the path is cut back to it
	/// </summary>
	/// <returns>
	/// 	<c>true</c> the grid is overlapping ; otherwise, <c>false</c>.
	/// </returns>
	/// <param name='toCheck'>
	/// The grid to check.
	/// </param>
	public
	bool IsOverlapping(FreeFlow_Grid toCheck)
	{


		// The walk starts at the head. On a match, the matched cell becomes the tail, and every
		// later cell has its owner ID cleared and is dropped from the path.
		FreeFlow_Grid temp = grid;
		do 
		{

			// if current node is also the grid , then we have reached till the element, so start checking the nodePath Elements
			if (toCheck.isEqualTo(temp))
			{
				m_lastGrid = temp;
				
				FreeFlow_Grid next = temp.Next;
				
				do
				{
					if (next != null)
					{
						// The matched cell keeps its ID; only the cells after it are released.
						next.ResetUserIDs();
						next = next.Next;
					}
				} while(next != null);
				
				m_lastGrid.Next = null;

				HideAllRoads();
				CreatePath();
				
				
				return true;
			}
			
			temp = temp.Next;
			
		} while(temp != null);

		return false;
	}

	public void Cache()
	{

		// This builds an inactive template quad for straight roads. The clones made by
		// GetStraightRoad are switched on and lose their collider, while the template keeps its
		// collider.
		GameObject obj = GameObject.CreatePrimitive(PrimitiveType.Quad);
		obj.SetActive(false);
		obj.name = "RoadBase_" + GetHashID();

		obj.transform.parent = FreeFlow_GridGenerator.FreeFlowGroup;
		Material mat = new Material(Shader.Find("Unlit/Transparent"));
		mat.mainTexture = Road;
		obj.GetComponent<Renderer>().sharedMaterial = mat;

		obj.transform.PixelPerfectScale();
		
		Obj_Road = obj;
	}
}
