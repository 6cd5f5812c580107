using UnityEngine;

public class DErrorOkBtn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Strips the "(Clone)" suffix from the parent's name to get the popup name; the parent name
	/// must end in "(Clone)" or Substring throws.
	/// </summary>
	void OnClick()
	{
		string popupname = transform.parent.name.Substring(0, transform.parent.name.Length - "(Clone)".Length);

		HSingleton<HEtcMng>.I.SendResponseMessage(popupname);
	}
}
