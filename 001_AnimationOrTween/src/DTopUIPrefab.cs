/*
 * Picks the top-bar widget at start: a boss life bar in loop or castle mode, otherwise the wave
 * info.
 */
using UnityEngine;

public class DTopUIPrefab : MonoBehaviour {
    public UIPanel MyPanel;

	// Use this for initialization
	void Start () {

        // Loop mode is tested first, so the castle branch runs only when the stage is not looping.
        if (HSingleton<DCurStageMng>.I.m_bIsLoop)
        {
            HSingleton<HPrefabMng>.I.CreatePrefab("2_WaveOffset", E_H_RESOURCELOAD.E_4_GameScene,
            "5_UI/TopUI/DBossLifePrefab", 0, "DBossLifePrefab", string.Empty);
            // Clipping is turned off on this panel in both boss-bar modes; the wave-info branch
            // leaves the panel's clipping as set.
            MyPanel.clipping = UIDrawCall.Clipping.None;
        }
        else if (HSingleton<DCurStageMng>.I.bIsCastleMode)
        {
            HSingleton<HPrefabMng>.I.CreatePrefab("2_WaveOffset", E_H_RESOURCELOAD.E_4_GameScene,
            "5_UI/TopUI/DBossLifePrefab", 0, "DBossLifePrefab", string.Empty);
            // Castle mode also removes the scene object named "DTimebarPrefab". The boss bar is
            // created first, so it exists before the time bar is destroyed.
            Destroy(GameObject.Find("DTimebarPrefab"));
            MyPanel.clipping = UIDrawCall.Clipping.None;
        }
        else
        {
            HSingleton<HPrefabMng>.I.CreatePrefab("2_WaveOffset", E_H_RESOURCELOAD.E_4_GameScene,
            "5_UI/TopUI/DWaveInfoPrefab", 0, "DWaveInfoPrefab", string.Empty);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
   
}
