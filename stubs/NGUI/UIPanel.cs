// Stand-in for NGUI's UIPanel: keeps its depth and clip region (no drawing).
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	public int depth;
	public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;
	public Vector4 baseClipRegion;
	public Vector2 clipOffset;
}
