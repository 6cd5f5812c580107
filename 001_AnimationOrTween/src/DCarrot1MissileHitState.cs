/*
 * Last step of the missile. On entry it damages and freezes every monster in the stage list whose
 * circle overlaps the missile's attack circle, then deactivates the missile's parent object.
 * Execute does nothing, because the object is hidden right after Enter.
 */
using System;

using UnityEngine;

public class DCarrot1MissileHitState : DState
{
    DCarrot1MissileStateControl cController;

    void Start()
    {
        if (this.cController == null)
        {
            this.cController = this.GetComponent<DCarrot1MissileStateControl>();
        }
    }

    public override void Enter()
    {
        // Enter can run before Start, so the controller lookup is repeated here.
        if (this.cController == null)
        {
            this.cController = this.GetComponent<DCarrot1MissileStateControl>();
        }

        for (int i = 0; i < HSingleton<DCurStageMng>.I.MonsterList.Count; i++)
        {
            // The attack circle is centred on the parent's local position and uses the
            // controller's nAttackRadius.
            if (DMath.CircleToCircle(this.transform.parent.localPosition, this.cController.nAttackRadius, 
                                     HSingleton<DCurStageMng>.I.MonsterList[i].getCenPos(), 
                                     HSingleton<DCurStageMng>.I.MonsterList[i].fRadius) == true)
            {
                HSingleton<DCurStageMng>.I.MonsterList[i].HitObject(this.cController.nBasicAttack, string.Empty, true);
                // The freeze length comes from the special-info table, converted to a float. The
                // last argument is true for monster types at or above E_D_MONSTER_BOSS.
                HSingleton<DCurStageMng>.I.MonsterList[i].SetFreeze(Convert.ToSingle(HSingleton<DValueTableMng>.I.GetSpecialInfo(E_D_SPECIALINFO.E_D_CHAR2STUNTIME)), "DFroggerFreezeEffectPrefab", HSingleton<DCurStageMng>.I.MonsterList[i].eMonsterType >= E_D_MONSTER_TYPE.E_D_MONSTER_BOSS);
            }
        }

        this.transform.parent.gameObject.SetActive(false);
    }

    public override void Execute(float dt)
    {

    }

    public override void Exit()
    {

    }

    public override string ClassName()
    {
        return "DCarrot1MissileHitState";
    }
}
