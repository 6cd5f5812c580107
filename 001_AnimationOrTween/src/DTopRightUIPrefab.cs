using UnityEngine;

/// <summary>
/// The speed button is only created outside loop mode.
/// </summary>
public class DTopRightUIPrefab : MonoBehaviour {

	// Use this for initialization
	void Start () {

        if (!HSingleton<DCurStageMng>.I.m_bIsLoop)
        {
            HSingleton<HPrefabMng>.I.CreatePrefab("0_SpeedBtnOffset", E_H_RESOURCELOAD.E_4_GameScene,
                "5_UI/TopUI/DSpeedBtn", -1, string.Empty, string.Empty);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
