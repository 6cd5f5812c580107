// Stand-in for NGUI's UIGrid: Reposition lays the active children out in one row, 200 apart.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public void Reposition()
	{
		int x = 0;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform pChild = transform.GetChild(i);
			if (pChild != null && pChild.gameObject.activeSelf)
				pChild.localPosition = new Vector3(200f * x++, 0f, pChild.localPosition.z);
		}
	}
}
