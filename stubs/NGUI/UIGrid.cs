// Stand-in for NGUI's UIGrid: Reposition lays the active children out in cells, row by row or column by column.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}

	public Arrangement arrangement = Arrangement.Horizontal;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public int maxPerLine = 0;		// 0: one line, never wrapped
	public bool sorted = false;		// children in name order instead of their own order

	public void Reposition()
	{
		List<Transform> listChildren = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform pChild = transform.GetChild(i);
			if (pChild != null && pChild.gameObject.activeSelf) listChildren.Add(pChild);
		}
		if (sorted) listChildren.Sort((a, b) => string.CompareOrdinal(a.name, b.name));

		int x = 0;
		int y = 0;
		foreach (Transform pChild in listChildren)
		{
			float z = pChild.localPosition.z;
			pChild.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * x, -cellHeight * y, z)
				: new Vector3(cellWidth * y, -cellHeight * x, z);
			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				++y;
			}
		}
	}
}
