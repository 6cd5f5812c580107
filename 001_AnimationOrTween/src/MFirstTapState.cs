/*
 * First tab state of the settings screen. Enter records the first tab in MUIStateMng and creates
 * the first-tab prefab under the parent's name; Exit removes it again by its instance name.
 */
using UnityEngine;

public class MFirstTapState : HState {

	
	public override void Enter () 
	{
        HSingletonScene<MUIStateMng>.I.ChangeTapState(E_M_TAP_KEY_STATE.E_M_TAP_KEY_FIRST);
		
		HSingleton<HPrefabMng>.I.CreatePrefab(transform.parent.name,E_H_RESOURCELOAD.E_3_StageSelectScene,"UI/SettingScene/FirstTap/YFirstTap",0);
    }
	
	public override void Execute (float fDt)	
	{
		
	}
	
	public override void Exit()
	{
		// The name passed here is the prefab path from Enter with Unity's "(Clone)" suffix, so the
		// two must change together.
		HSingleton<HPrefabMng>.I.DestroyPrefab("UI/SettingScene/FirstTap/YFirstTap(Clone)");
		
	}

	void OnDestroy()
	{
		
    }
	
	public override string GetClassName ()
	{
		return "MFirstTapState";
	}
}
