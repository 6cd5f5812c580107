using UnityEngine;

/// <summary>
/// Reads the screen's ratio from Screen.width and Screen.height.
/// </summary>
public static class AspectRatios
{
	/// <summary>
	/// The custom sizes are matched exactly first, since their ratios lie near the standard ones.
	/// Other screens match a standard ratio within 0.01, or give AspectOthers.
	/// </summary>
	public static AspectRatio GetAspectRatio()
	{
		if(Screen.width == 1280 && Screen.height == 752) return AspectRatio.AspectCustom1280x752;
		if(Screen.width == 1024 && Screen.height == 600) return AspectRatio.AspectCustom1024x600;
		if(Screen.width == 800 && Screen.height == 480) return AspectRatio.AspectCustom800x480;

		float fRatio = (float)Screen.width / Screen.height;

		if(Mathf.Abs(fRatio - 4f / 3f) < 0.01f) return AspectRatio.Aspect4by3;
		if(Mathf.Abs(fRatio - 5f / 4f) < 0.01f) return AspectRatio.Aspect5by4;
		if(Mathf.Abs(fRatio - 16f / 9f) < 0.01f) return AspectRatio.Aspect16by9;
		if(Mathf.Abs(fRatio - 16f / 10f) < 0.01f) return AspectRatio.Aspect16by10;
		if(Mathf.Abs(fRatio - 3f / 2f) < 0.01f) return AspectRatio.Aspect3by2;

		return AspectRatio.AspectOthers;
	}
}
