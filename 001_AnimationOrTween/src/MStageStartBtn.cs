/*
 * Button component whose destroy and click handlers do nothing.
 */
using UnityEngine;

public class MStageStartBtn : MonoBehaviour
{
	void OnDestroy()
	{
	}
	
	void OnClick()
	{
	}
}
