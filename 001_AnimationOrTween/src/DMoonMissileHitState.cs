/*
 * Missile impact state: on entry it damages and slows every monster, and damages every tile, whose
 * circle overlaps a circle of nAttackRadius around the missile root. It then hides that root.
 * Execute does nothing, so all the work happens in the single Enter call.
 */
using UnityEngine;

public class DMoonMissileHitState : DState
{

    private DMoonMissileStateControl cController;

    void Start()
    {
        if (cController == null)
        {
            cController = GetComponent<DMoonMissileStateControl>();
        }
    }

    //상태에 진입할 때 한번 호출되는 함수
    public override void Enter()
    {
        // Enter can run before Start when the controller switches states early, so the lookup is
        // repeated here.
        if (cController == null)
        {
            cController = GetComponent<DMoonMissileStateControl>();
        }
        // Every overlapping object is hit, not just the first, which makes this an area attack
        // centred on the parent's local position.
        for (int i = 0; i < HSingleton<DCurStageMng>.I.MonsterList.Count; i++)
        {
            if (DMath.CircleToCircle(transform.parent.localPosition, cController.nAttackRadius, HSingleton<DCurStageMng>.I.MonsterList[i].getCenPos(), HSingleton<DCurStageMng>.I.MonsterList[i].fRadius))
            {
                HSingleton<DCurStageMng>.I.MonsterList[i].HitObject(cController.nBasicAttack, "GasTrooper");                
                // Monsters also get a slow lasting the controller's fSlowDelay; tiles take damage
                // only.
                HSingleton<DCurStageMng>.I.MonsterList[i].SetSlow(2,cController.fSlowDelay, false ,"DMoonSlowEffectPrefab");
                
            }
        }

        for (int i = 0; i < HSingleton<DCurStageMng>.I.TileList.Count; i++)
        {
            if (DMath.CircleToCircle(transform.parent.localPosition, cController.nAttackRadius, HSingleton<DCurStageMng>.I.TileList[i].getCenPos(), HSingleton<DCurStageMng>.I.TileList[i].fRadius))
            {
                HSingleton<DCurStageMng>.I.TileList[i].HitObject(cController.nBasicAttack, "GasTrooper");
            }
        }

        // Deactivating the parent hides the whole missile.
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
        return "DMoonMissileHitState";
    }
}
