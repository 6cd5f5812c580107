/*
 * Second tab state of the settings screen. Enter records the second tab in MUIStateMng and creates
 * the second-tab prefab under the parent at local origin and unit scale; Exit removes it through
 * Destroy.
 */
using UnityEngine;

public class MSecondTapState : HState {

	public override void Enter () 
	{
        HSingletonScene<MUIStateMng>.I.ChangeTapState(E_M_TAP_KEY_STATE.E_M_TAP_KEY_SECOND);

		HSingleton<HPrefabMng>.I.CreatePrefab(transform.parent.gameObject ,E_H_RESOURCELOAD.E_3_StageSelectScene,"UI/SettingScene/SecondTap/SecondTap",new Vector3(0f, 0f, 0f), new Vector3(1.0f, 1.0f, 1.0f));
    }
	
	public override void Execute (float fDt)	
	{
		
	}
	
	public override void Exit()
	{
		Destroy();
	}

	/// <summary>
	/// Public so the second-tab prefab can also be removed outside Exit; the name is the path from
	/// Enter plus "(Clone)".
	/// </summary>
	public void Destroy()
	{
		HSingleton<HPrefabMng>.I.DestroyPrefab("UI/SettingScene/SecondTap/SecondTap(Clone)");
	}
	
	void OnDestroy()
	{

    }
	
	public override string GetClassName ()
	{
		return "MSecondTapState";
	}
}
