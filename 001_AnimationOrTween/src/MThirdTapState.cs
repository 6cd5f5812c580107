/*
 * Third tab state of the settings screen: Enter only records the third tab in MUIStateMng, and it
 * creates nothing, so Exit has nothing to remove.
 */
using UnityEngine;

public class MThirdTapState : HState {
	

	public override void Enter () 
	{
        HSingletonScene<MUIStateMng>.I.ChangeTapState(E_M_TAP_KEY_STATE.E_M_TAP_KEY_THIRD);
	}
	
	public override void Execute (float fDt)	
	{
		
	}
	
	public override void Exit()
	{
		
    }

	void OnDestroy()
	{
		
    }
	
	public override string GetClassName ()
	{
		return "MThirdTapState";
	}
}
