/*
 * Sets the label to "ver." followed by the version name at start.
 */
using UnityEngine;

public class YVer : MonoBehaviour
{
	public UILabel pVersion;
	
	void Start ()
	{
		pVersion.text = "ver." + HSingleton<HMng>.I.sVersionName;
	}
	
	void Update ()
	{
	}
}
