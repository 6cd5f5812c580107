// Stand-in for NGUI's UIWidget: the base of drawn widgets, keeping colour, alpha, depth and size (no drawing).
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum AspectRatioSource
	{
		Free,
		BasedOnWidth,
		BasedOnHeight,
	}

	public Color color = Color.white;
	public int depth;

	int nWidth = 100;
	int nHeight = 100;
	float fAspectRatio = 1f;
	AspectRatioSource eKeepAspectRatio = AspectRatioSource.Free;

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}

	// Width follows height (or the reverse) when the aspect ratio is kept.
	public int width
	{
		get { return nWidth; }
		set
		{
			nWidth = value;
			if (eKeepAspectRatio == AspectRatioSource.BasedOnWidth) nHeight = Mathf.RoundToInt(nWidth / fAspectRatio);
		}
	}

	public int height
	{
		get { return nHeight; }
		set
		{
			nHeight = value;
			if (eKeepAspectRatio == AspectRatioSource.BasedOnHeight) nWidth = Mathf.RoundToInt(nHeight * fAspectRatio);
		}
	}

	// Width over height; setting it resizes the side that follows.
	public float aspectRatio
	{
		get { return fAspectRatio; }
		set
		{
			fAspectRatio = value;
			if (eKeepAspectRatio == AspectRatioSource.BasedOnWidth) nHeight = Mathf.RoundToInt(nWidth / fAspectRatio);
			else if (eKeepAspectRatio == AspectRatioSource.BasedOnHeight) nWidth = Mathf.RoundToInt(nHeight * fAspectRatio);
		}
	}

	// Locking the ratio takes it from the current size.
	public AspectRatioSource keepAspectRatio
	{
		get { return eKeepAspectRatio; }
		set
		{
			if (value != AspectRatioSource.Free && nHeight != 0) fAspectRatio = (float)nWidth / nHeight;
			eKeepAspectRatio = value;
		}
	}
}
