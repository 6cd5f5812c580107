// Stand-in for NGUI's UISprite: a widget showing one sprite of an atlas, by name (the art itself is missing here).
using UnityEngine;

public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName = string.Empty;

	float fFillAmount = 1f;

	public float fillAmount
	{
		get { return fFillAmount; }
		set { fFillAmount = Mathf.Clamp01(value); }
	}

	// The sprite's own pixel size is art that is missing here, so the size stays; the position snaps to whole pixels.
	public void MakePixelPerfect()
	{
		Vector3 vPos = transform.localPosition;
		transform.localPosition = new Vector3(Mathf.Round(vPos.x), Mathf.Round(vPos.y), Mathf.Round(vPos.z));
	}
}
