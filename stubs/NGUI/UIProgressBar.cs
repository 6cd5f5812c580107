// Stand-in for NGUI's UIProgressBar: keeps its value from 0 to 1.
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	float fValue = 1f;

	public float value
	{
		get { return fValue; }
		set { fValue = Mathf.Clamp01(value); }
	}
}
