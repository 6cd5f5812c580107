/*
 * Hit state for the sun burst. Entry deals the full basic attack to every monster and tile whose
 * circle overlaps a circle of nAttackRadius around the parent, then hides the parent. It reads no
 * target and applies no slow or freeze.
 */
using UnityEngine;

public class DSunMissileHitState : DState
{
    DSunMissileStateControl cController;

    public DSunMissileHitState()
    {

    }

    void Start()
    {
        if (cController == null)
        {
            cController = GetComponent<DSunMissileStateControl>();
        }
    }

    public override void Enter()
    {
        if (cController == null)
        {
            cController = GetComponent<DSunMissileStateControl>();
        }

        // 몬스터 사이에 있는 Monster들 Splash Damage
        for (int i = 0; i < DCurStageMng.I.MonsterList.Count; i++)
        {
            // Overlap is tested circle to circle, using each monster's centre and fRadius.
            if (DMath.CircleToCircle((Vector2)transform.parent.localPosition, cController.nAttackRadius, (Vector2)DCurStageMng.I.MonsterList[i].getCenPos(), DCurStageMng.I.MonsterList[i].fRadius))
            {
                DCurStageMng.I.MonsterList[i].HitObject(cController.nBasicAttack, "DragoLarva", true);
            }
        }

        // 몬스터 사이에 있는 타일에 Splash Damage
        for (int i = 0; i < DCurStageMng.I.TileList.Count; i++)
        {
            // Tiles use the same circle test by centre and fRadius, not a rectangle test.
            if (DMath.CircleToCircle((Vector2)transform.parent.localPosition, cController.nAttackRadius, (Vector2)DCurStageMng.I.TileList[i].getCenPos(), DCurStageMng.I.TileList[i].fRadius))
            {
                DCurStageMng.I.TileList[i].HitObject(cController.nBasicAttack, "DragoLarva", true);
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
        return "DSunMissileHitState";
    }
}
