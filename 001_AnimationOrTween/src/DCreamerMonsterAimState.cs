/*
 * Aiming state a Creamer tower holds while monsters are in range; it caches the controller on
 * Start or first Enter and each frame hands control to the controller's TowerShotDelayCheck.
 */
using UnityEngine;

public class DCreamerMonsterAimState : DState 
{
	//컨트롤러 컴포넌트
	private DCreamerStateControl cController;

	// Use this for initialization
	void Start () 
	{
		if ( cController == null )
		{
			cController = GetComponent<DCreamerStateControl>();
		}
	}


	public override void Enter()
	{
		if ( cController == null )
		{
			cController = GetComponent<DCreamerStateControl>();
		}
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
		return "DCreamerMonsterAimState";
	}
}
