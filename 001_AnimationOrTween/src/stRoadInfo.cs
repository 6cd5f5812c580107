/*
 * Value type holding a row, column, direction and distance. Direct only sets dir, so callers read
 * dir itself.
 */
using UnityEngine;

public struct stRoadInfo
{
	public stRoadInfo(int _row, int _col, int _dir, int _distance)
	{
		row = _row;
		col = _col;
		dir = _dir;
		distance = _distance;
	}
	
	public int Direct
	{
		set
		{
			dir = value;
		}
	}
	
	public int row;
	public int col;
	public int dir;
	public int distance;
}
