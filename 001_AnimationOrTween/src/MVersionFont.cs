/*
 * Writes the version name from HMng into a label once, at Start, and clears the label on destroy.
 */
using UnityEngine;

public class MVersionFont : MonoBehaviour {

	public UILabel pVersion_Font;
	// Use this for initialization
	void Start () {
		pVersion_Font.text = HSingleton<HMng>.I.sVersionName;
	}

	void OnDestroy()
	{
		pVersion_Font = null;
	}
}
