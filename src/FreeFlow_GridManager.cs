/*
 * Keeps every registered cell of the current grid in one list. Add skips a cell already present by
 * reference, Find scans linearly and returns the first cell at the given column and row or null,
 * and Reset empties the list before a new grid is built.
 */
using UnityEngine;
using System.Collections.Generic;

public class FreeFlow_GridManager : PRIDALINSingleton<FreeFlow_GridManager> {
	
	List<FreeFlow_Grid> m_allGeneratedGrids = new List<FreeFlow_Grid>();

    ~FreeFlow_GridManager() {
		m_allGeneratedGrids.Clear ();
		System.GC.Collect ();
	}

	public void Reset () {
		m_allGeneratedGrids.Clear ();
		System.GC.Collect ();
		System.GC.Collect ();
	}
	
	public void Add(FreeFlow_Grid o) {
		if(!m_allGeneratedGrids.Contains(o)) {
			m_allGeneratedGrids.Add(o);
		}
	}

	public FreeFlow_Grid Find(int x, int y) {
		for(int i = 0; i < m_allGeneratedGrids.Count; i++) {
			FreeFlow_Grid value = m_allGeneratedGrids[i];
			if(value.X == x && value.Y == y) {
				return value;
			}
		}
		return null;
	}

}
