/*
 * Hit state for the area burst. Entry damages every monster and tile whose circle overlaps a
 * circle of nAttackRadius around the parent position, freezes the monsters it hits, then hides the
 * parent object. It never reads m_TargetTrans.
 */
using UnityEngine;

public class DSnowFlowerMissileHitState : DState
{
    DSnowFlowerMissileStateControl cController;

    public DSnowFlowerMissileHitState()
    {

    }

    void Start()
    {
        if (cController == null)
        {
            cController = GetComponent<DSnowFlowerMissileStateControl>();
        }
    }

    public override void Enter()
    {
        if (cController == null)
        {
            cController = GetComponent<DSnowFlowerMissileStateControl>();
        }

        // 몬스터 사이에 있는 Monster들 Splash Damage
        for (int i = 0; i < DCurStageMng.I.MonsterList.Count; i++)
        {
            if (DMath.CircleToCircle((Vector2)transform.parent.localPosition, cController.nAttackRadius, (Vector2)DCurStageMng.I.MonsterList[i].getCenPos(), DCurStageMng.I.MonsterList[i].fRadius))
            {
                DCurStageMng.I.MonsterList[i].HitObject(cController.nBasicAttack, "Creamer", true);
                // The last argument is true when the monster's type value is 3 or higher; for
                // example, type 2 gives false.
                DCurStageMng.I.MonsterList[i].SetFreeze(cController.fSlowDelay, "DCreamerFreezeEffectPrefab", (int)DCurStageMng.I.MonsterList[i].eMonsterType >= 3);
            }
        }

        // 몬스터 사이에 있는 타일에 Splash Damage
        for (int i = 0; i < DCurStageMng.I.TileList.Count; i++)
        {
            // Tiles are tested as circles by centre and fRadius, not by the rectangle test used in
            // other hit states.
            if (DMath.CircleToCircle((Vector2)transform.parent.localPosition, cController.nAttackRadius, (Vector2)DCurStageMng.I.TileList[i].getCenPos(), DCurStageMng.I.TileList[i].fRadius))
            {
                DCurStageMng.I.TileList[i].HitObject(cController.nBasicAttack, "Creamer", true);
            }
        }

        // Missile Delete
        transform.parent.gameObject.SetActive(false);
    }

    public override void Execute(float dt)
    {

    }

    //실행 후
    public override void Exit()
    {

    }

    public override string ClassName()
    {
        return "DSnowFlowerMissileHitState";
    }
}
