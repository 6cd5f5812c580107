/*
 * Aiming state for a Magneticker tower while a forced target is in range: Enter stamps the shot
 * timer and copies the stage's CompulsionTargetObj into the controller's BasicTowerObj, and
 * Execute defers each frame to TowerShotDelayCheck.
 */
using UnityEngine;

public class DMagnetickerTargetAimState : DState 
{
	//컨트롤러 컴포넌트
	private DMagnetickerStateControl cController;
	private DObjectState BasicTowerObj;
	// Use this for initialization
	void Start () 
	{
		if ( cController == null )
		{
			cController = GetComponent<DMagnetickerStateControl>();
		}
	}


	public override void Enter()
	{
		if ( cController == null )
		{
			cController = GetComponent<DMagnetickerStateControl>();
		}
		cController.m_fShotTimeCheck = DGameTimer.I.dFlowTime;
		cController.BasicTowerObj = HSingleton<DCurStageMng>.I.CompulsionTargetObj;
	}

	public override void Execute ( float dt )
	{
		cController.TowerShotDelayCheck ();
	}

	public override void Exit ()
	{

	}

	public override string ClassName ()
	{
		return "DMagnetickerTargetAimState";
	}
}
