/*
 * Hit state for the star missile. Entry deals the full basic attack to the target, then a third of
 * it to every other monster, or to every other tile, inside a splash of nSplashDistance around the
 * parent. Finally it hides the parent object.
 */
using UnityEngine;

public class DStarMissileHitState : DState
{
    DStarMissileStateControl cController;

    public DStarMissileHitState()
    {

    }

    void Start()
    {
        if (cController == null)
        {
            cController = GetComponent<DStarMissileStateControl>();
        }
    }

    public override void Enter()
    {
        if (cController == null)
        {
            cController = GetComponent<DStarMissileStateControl>();
        }

        // Target Hit
        cController.m_TargetTrans.HitObject(cController.nBasicAttack, "StarAngel", true);

        // bTargetIsMonster picks which list receives the splash; the other list is left untouched.
        if (cController.bTargetIsMonster)
        {
            // 몬스터 사이에 있는 Monster들 Splash Damage
            for (int i = 0; i < DCurStageMng.I.MonsterList.Count; i++)
            {
                // The direct target is skipped so it is not hit a second time by the splash.
                if (cController.m_TargetTrans == DCurStageMng.I.MonsterList[i])
                {
                    continue;
                }

                if (DMath.CircleToCircle((Vector2)transform.parent.localPosition, cController.nSplashDistance, (Vector2)DCurStageMng.I.MonsterList[i].getCenPos(), DCurStageMng.I.MonsterList[i].fRadius))
                {
                    // This uses integer division: a basic attack of 10 splashes 3, and any attack
                    // below 3 splashes 0.
                    DCurStageMng.I.MonsterList[i].HitObject(cController.nBasicAttack / 3, "StarAngel", false);
                }
            }
        }
        else
        {
            // 몬스터 사이에 있는 타일에 Splash Damage
            for (int i = 0; i < DCurStageMng.I.TileList.Count; i++)
            {
                if (cController.m_TargetTrans == DCurStageMng.I.TileList[i])
                {
                    continue;
                }

                // Tiles are tested as rectangles, with getLBPos and getRTPos as the corners.
                if (DMath.CircleToRect((Vector2)transform.parent.localPosition, cController.nSplashDistance, (Vector2)DCurStageMng.I.TileList[i].getLBPos(), (Vector2)DCurStageMng.I.TileList[i].getRTPos()))
                {
                    DCurStageMng.I.TileList[i].HitObject(cController.nBasicAttack / 3, "StarAngel", false);
                }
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
        return "DStarMissileHitState";
    }
}
