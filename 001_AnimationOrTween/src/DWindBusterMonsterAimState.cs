/*
 * Wind tower state entered from stand when monsters are in range. Enter starts the shot timer at
 * the current flow time, and each Execute only calls TowerShotDelayCheck.
 */
using UnityEngine;

#region DWindBusterMonsterAimState
public class DWindBusterMonsterAimState : DState
{
    private DWindBusterStateControl cController;    

    void Start()
    {
        if (cController == null)
        {
            cController = GetComponent<DWindBusterStateControl>();
        }        
    }

    public override void Enter()
    {
        if (cController == null)
        {
            cController = GetComponent<DWindBusterStateControl>();
        }
        cController.m_fShotTimeCheck = DGameTimer.I.dFlowTime;        
    }

    public override void Execute(float dt)
    {
        cController.TowerShotDelayCheck();
    }

    public override void Exit()
    {        
    }

    public override string ClassName()
    {
        return "DWindBusterMonsterAimState";
    }
}
#endregion
