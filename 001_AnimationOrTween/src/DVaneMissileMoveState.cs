/*
 * Move state for the vane shot. It flies straight along the controller's MoveAngle instead of
 * homing. Each frame it damages tiles it touches, and it hits and slows monsters near it. The
 * controller's m_CrashObjList records everything already struck, so each object is hit at most
 * once while it stays in that list.
 */
using UnityEngine;

public class DVaneMissileMoveState : DState
{
    DVaneMissileStateControl cController;

    float fMoveDistance;

    public DVaneMissileMoveState()
    {
    }

    void Start()
    {
        if (cController == null)
        {
            cController = GetComponent<DVaneMissileStateControl>();
        }
    }

    public override void Enter()
    {
        if (cController == null)
        {
            cController = GetComponent<DVaneMissileStateControl>();
        }

        fMoveDistance = 0;
    }

    public override void Execute(float dt)
    {        
        cController.vPos = transform.parent.localPosition;
        // The position before the move is kept for the swept test against the target below.
        Vector2 vPrevPos = transform.parent.localPosition;
        
        // MoveAngle goes straight into Cos and Sin, so it is in radians; for example, 0 moves
        // along +x.
        cController.vPos.x += Mathf.Cos(cController.MoveAngle) * cController.fMissileSpeed * DGameTimer.I.nGameSpeed * Time.deltaTime;
        cController.vPos.y += Mathf.Sin(cController.MoveAngle) * cController.fMissileSpeed * DGameTimer.I.nGameSpeed * Time.deltaTime;

        transform.parent.localPosition = cController.vPos;

        for (int i = 0; i < DCurStageMng.I.TileList.Count; i++)
        {
            if (!cController.m_CrashObjList.Contains(DCurStageMng.I.TileList[i]))
            {
                // A tile counts as touched when a circle of radius 15 around the shot overlaps its
                // rectangle.
                if (DMath.CircleToRect((Vector2)transform.parent.localPosition, 15, (Vector2)DCurStageMng.I.TileList[i].getLBPos(), (Vector2)DCurStageMng.I.TileList[i].getRTPos()))
                {
                    DCurStageMng.I.TileList[i].HitObject(cController.nBasicAttack, "WindBuster", true);
                    // Adding the tile to the list right after the hit stops it being hit again on
                    // the next frame.
                    cController.m_CrashObjList.Add(DCurStageMng.I.TileList[i]);
                }
            }
        }

        for (int i = 0; i < DCurStageMng.I.MonsterList.Count; i++)
        {
            if (!cController.m_CrashObjList.Contains(DCurStageMng.I.MonsterList[i]))
            {
                // Monsters are checked by centre distance alone, within 50 units, and their
                // fRadius is ignored.
                if (Vector3.Distance(DCurStageMng.I.MonsterList[i].getCenPos(), transform.parent.localPosition) <= 50)
                {
                    DCurStageMng.I.MonsterList[i].HitObject(cController.nBasicAttack, "WindBuster", false);
                    DCurStageMng.I.MonsterList[i].SetSlow(2, cController.fSlowDelay, false, "DVaneSlowEffectPrefab");
                    cController.m_CrashObjList.Add(DCurStageMng.I.MonsterList[i]);
                }
            }            
        }

        // The target is only used as an end point. The shot ends when the path travelled this frame
        // passes within 5 units of it, and with no target it keeps flying.
        if (cController.m_TargetTrans != null)
        {
            if (DMath.LineToCircle(vPrevPos, transform.parent.localPosition, cController.m_TargetTrans.getCenPos(), 5))
            {
                cController.ChangeScene("DVaneMissileHitState");
            }
        }
    }

    //실행 후
    public override void Exit()
    {

    }

    public override string ClassName()
    {
        return "DVaneMissileMoveState";
    }
}
