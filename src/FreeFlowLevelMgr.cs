/*
 * Adds the first or second level component to this object, starting with level one.
 */
using UnityEngine;

public class FreeFlowLevelMgr : PRIDALINSingleton<FreeFlowLevelMgr>
{
	void Start()
	{
		LoadLevel(1);
	}

	public void LoadLevel(int index)
	{
		if (index == 1)
		{
			gameObject.AddComponent<FreeFlow_Level_1>();
		}
		else if (index == 2)
		{
			gameObject.AddComponent<FreeFlow_Level_2>();
		}
	}
}
