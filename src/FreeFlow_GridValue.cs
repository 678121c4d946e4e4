/*
 * Holds an integer x,y grid coordinate; valid only when both are non-negative.
 */
using UnityEngine;

public struct FreeFlow_GridValue
{
	public int x;
	public int y;

	public FreeFlow_GridValue(int _x, int _y)
	{
		x = _x;
		y = _y;
	}

	public bool IsValid()
	{
		if (x < 0 || y < 0)
		{
			return false;
		}

		return true;
	}
}
