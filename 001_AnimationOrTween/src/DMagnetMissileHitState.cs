using UnityEngine;

/// <summary>
/// Impact state for the magnet missile: it hits the target once, splashes half damage around the
/// impact point, and then deactivates the missile.
/// </summary>
public class DMagnetMissileHitState : DState
{
    DMagnetMissileStateControl cController;

    public DMagnetMissileHitState()
    {

    }

    void Start()
    {
        if (cController == null)
        {
            // Enter can run before Start, so the controller is also looked up there.
            cController = GetComponent<DMagnetMissileStateControl>();
        }
    }

    public override void Enter()
    {   

        // This lookup is repeated because the move state can switch to this state before this
        // component's Start has run.
        if (cController == null)
        {
            cController = GetComponent<DMagnetMissileStateControl>();
        }

        // Target Hit
        cController.m_TargetTrans.HitObject(cController.nBasicAttack, "Magneticker", true);

        // Splash goes only to monsters when the target is a monster, and only to tiles otherwise,
        // never to both.
        if (cController.bTargetIsMonster)
        {
            // 몬스터 사이에 있는 Monster들 Splash Damage
            for (int i = 0; i < DCurStageMng.I.MonsterList.Count; i++)
            {
                // The main target is not skipped here, so if it lies inside the splash circle it
                // takes the full hit and then the half splash.
                if (DMath.CircleToCircle((Vector2)transform.parent.localPosition, cController.nSplashDistance, (Vector2)DCurStageMng.I.MonsterList[i].getCenPos(), DCurStageMng.I.MonsterList[i].fRadius))
                {
                    // 20200116 : 굳이 Define하지 않는 이유는 어차피 Basic 공격력 / 2 라서 이대로감.
                    DCurStageMng.I.MonsterList[i].nHP -= (cController.nBasicAttack / 2);
                    // 20200116 : Magnetiker 에게 맞은 몬스터 체크 및 돈 벌기
                    DCurStageMng.I.MonsterList[i].sLastHitMissileName = "Magneticker";
                    // The coin reward doubles with each upgrade. For example, nUpgradeCount 3
                    // gives 1 << 3 = 8 coins for each monster caught in the splash.
                    DCurStageMng.I.AddMagnetMoney(1 << cController.nUpgradeCount, DCurStageMng.I.MonsterList[i].getCenPos());
                }
            }
        }
        else
        {
            // 몬스터 사이에 있는 타일에 Splash Damage
            for (int i = 0; i < DCurStageMng.I.TileList.Count; i++)
            {
                // Tiles are tested as rectangles from their lower-left and upper-right corners,
                // not as circles.
                if (DMath.CircleToRect((Vector2)transform.parent.localPosition, cController.nSplashDistance, (Vector2)DCurStageMng.I.TileList[i].getLBPos(), (Vector2)DCurStageMng.I.TileList[i].getRTPos()))
                {
                    // 20200116 : 굳이 Define하지 않는 이유는 어차피 Basic 공격력 / 2 라서 이대로감.
                    DCurStageMng.I.TileList[i].nHP -= cController.nBasicAttack / 2;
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
        return "DMagnetMissileHitState";
    }
}
