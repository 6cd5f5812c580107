// Stand-in for NGUI's UIButtonMessage: on a click, sends functionName to the target object (its own object when none).
using UnityEngine;

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick()
	{
		if (string.IsNullOrEmpty(functionName)) return;
		GameObject pTarget = target != null ? target : gameObject;
		pTarget.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}
