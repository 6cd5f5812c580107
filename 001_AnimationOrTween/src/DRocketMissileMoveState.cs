/*
 * Straight-line flight state for a homing-target rocket. Each frame Execute advances the missile
 * root along MoveAngle and turns the sprite to match. It damages every tile and monster within 50
 * units once per shot, using the controller's m_ObjList as the record of what was already hit. It
 * then switches to the hit state when this frame's path passes near the target.
 */
using UnityEngine;

public class DRocketMissileMoveState : DState
{
    private DRocketMissileStateControl cController;

    private float fMoveDistance;

    Vector3 vRotVec3;

    void Start()
    {
        if (cController == null)
        {
            cController = GetComponent<DRocketMissileStateControl>();
        }
    }

    //상태에 진입할 때 한번 호출되는 함수
    public override void Enter()
    {
        if (cController == null)
        {
            cController = GetComponent<DRocketMissileStateControl>();
        }
        // The current rotation is copied so that only its z component is overwritten during
        // flight.
        vRotVec3 = cController.vSpriteRotTrans.localEulerAngles;

        fMoveDistance = 0f;
    }

    //상태에 진입해 있을 때 반복되는 함수
    public override void Execute(float dt)
    {
        cController.vPos = transform.parent.localPosition;
        // The position before the move is kept so the arrival test can check the whole segment
        // covered this frame, not just the end point.
        Vector2 vPrevPos = transform.parent.localPosition;
        // MoveAngle is in radians. For example, speed 300, game speed 2 and delta 0.016 give 9.6
        // units per frame, all along +y when MoveAngle is pi/2.
        cController.vPos.x += Mathf.Cos(cController.MoveAngle) * cController.fMissileSpeed * DGameTimer.I.nGameSpeed * Time.deltaTime;
        cController.vPos.y += Mathf.Sin(cController.MoveAngle) * cController.fMissileSpeed * DGameTimer.I.nGameSpeed * Time.deltaTime;

        vRotVec3.z = cController.MoveAngle * Mathf.Rad2Deg;
        cController.vSpriteRotTrans.localEulerAngles = vRotVec3;

        transform.parent.localPosition = cController.vPos;

        for (int i = 0; i < HSingleton<DCurStageMng>.I.TileList.Count; i++)
        {
            // Skipping objects already in m_ObjList means each one takes the rocket's damage only
            // once per shot, however many frames it stays within 50 units.
            if (!cController.m_ObjList.Contains(HSingleton<DCurStageMng>.I.TileList[i]))
            {
                if (Vector3.Distance(HSingleton<DCurStageMng>.I.TileList[i].getCenPos(), transform.parent.localPosition) <= 50f)
                {
                    HSingleton<DCurStageMng>.I.TileList[i].HitObject(cController.nBasicAttack,"Firering");
                    cController.m_ObjList.Add(HSingleton<DCurStageMng>.I.TileList[i]);
                }
            }
        }

        // Tiles are checked before monsters, though both lists use the same 50-unit rule.
        for (int i = 0; i < HSingleton<DCurStageMng>.I.MonsterList.Count; i++)
        {
            if (!cController.m_ObjList.Contains(HSingleton<DCurStageMng>.I.MonsterList[i]))
            {
                if (Vector3.Distance(HSingleton<DCurStageMng>.I.MonsterList[i].getCenPos(), transform.parent.localPosition) <= 50f)
                {
                    HSingleton<DCurStageMng>.I.MonsterList[i].HitObject(cController.nBasicAttack,"Firering");
                    cController.m_ObjList.Add(HSingleton<DCurStageMng>.I.MonsterList[i]);
                }
            }
        }

        // Without a target the rocket never reaches the hit state here and only stops through the
        // controller's timeout.
        if (cController.m_TargetTrans != null)
        {
            // Arrival needs the path travelled this frame to pass within 5 units of the target's
            // centre.
            if (DMath.LineToCircle(vPrevPos, transform.parent.localPosition, cController.m_TargetTrans.getCenPos(), 5f))
            {
                cController.ChangeScene("DRocketMissileHitState");
                return;
            }
        }

    }

    //다른 상태로 넘어갈 때 호출하는 함수
    public override void Exit()
    {

    }

    public override string ClassName()
    {
        return "DRocketMissileMoveState";
    }
}
