using UnityEngine;

public class DResendBtn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Resends first, then destroys the message popup that holds this button.
    /// </summary>
    void OnClick()
    {
        HSingleton<DNetworkMng>.I.ResendData();
        HSingleton<HPrefabMng>.I.DestroyMessagePopupPrefab();
    }
}
