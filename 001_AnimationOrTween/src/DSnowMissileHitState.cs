/*
 * Impact state for the snow missile. Enter damages the target chosen by the move state. When that
 * target is a monster, a random roll may freeze it. Then the missile root is hidden. m_TargetTrans
 * must be set before this state is entered.
 */
using UnityEngine;

public class DSnowMissileHitState : DState
{

    private DSnowMissileStateControl cController;

    void Start()
    {
        if (cController == null)
        {
            cController = GetComponent<DSnowMissileStateControl>();
        }
    }

    //상태에 진입할 때 한번 호출되는 함수
    public override void Enter()
    {
        if (cController == null)
        {
            cController = GetComponent<DSnowMissileStateControl>();
        }

        cController.m_TargetTrans.HitObject(cController.nBasicAttack, "Frogger");

        if(cController.bIsMonster)
        {
            // Random.Range with ints returns 0 to 99 and the test is <=, so a table value of 30
            // passes on 31 of the 100 possible rolls.
            if(UnityEngine.Random.Range(0,100)<=System.Convert.ToInt32(HSingleton<DValueTableMng>.I.GetSpecialInfo(E_D_SPECIALINFO.E_D_FROGGERSTUNPERCENT))) //기절
            {
                DMonsterStateControl mon = cController.m_TargetTrans.GetComponent<DMonsterStateControl>();
                // A monster that is already frozen is not frozen again. The last argument is true
                // when the monster type's integer value is 3 or more.
                if (!mon.bIsFreezing)
                {
                    mon.SetFreeze(cController.fSlowDelay, "DFroggerFreezeEffectPrefab", ((int)mon.eMonsterType >= 3));
                }
            }
        }
        transform.parent.gameObject.SetActive(false);
    }

    //상태에 진입해 있을 때 반복되는 함수
    public override void Execute(float dt)
    {
        
    }

    //다른 상태로 넘어갈 때 호출하는 함수
    public override void Exit()
    {

    }

    public override string ClassName()
    {
        return "DSnowMissileHitState";
    }
}
