using UnityEngine;

public class HMsgPopupCancelBtn : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}

    /// @brief Cancel 버튼 클릭
    void OnClick()
    {
        // Destroys the object three parents up, so this depends on how deeply the button is
        // nested.
        HSingleton<HPrefabMng>.I.DestroyPrefab(transform.parent.transform.parent.transform.parent.name);
    }

    void OnDestory()
    {
    }
}
