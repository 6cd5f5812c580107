/*
 * Move state for the basic missile. Each frame it re-aims at the target's centre and advances the
 * parent by speed × game speed × frame time. It turns the sprite to face the heading, and requests
 * the hit state once within 25 units.
 */
using UnityEngine;

public class DBasicMissileMoveState : DState
{
    DBasicMissileStateControl cController;
    Vector3 vRotVec3;

    public DBasicMissileMoveState()
    {

    }

    void Start()
    {
        if (cController == null)
        {
            cController = GetComponent<DBasicMissileStateControl>();
        }
    }

    public override void Enter()
    {
        if (cController == null)
        {
            cController = GetComponent<DBasicMissileStateControl>();
        }

        // Keeps the sprite's x and y angles, because only z is rewritten each frame.
        vRotVec3 = cController.vSpriteRot.localEulerAngles;
    }

    public override void Execute(float dt)
    {        
        cController.vPos = transform.parent.localPosition;

        // The heading is in radians and is recomputed every frame, so the missile follows a moving
        // target.
        float radian = Mathf.Atan2(cController.m_TargetTrans.getCenPos().y - cController.vPos.y, cController.m_TargetTrans.getCenPos().x - cController.vPos.x);
        cController.vPos.x += Mathf.Cos(radian) * cController.fMissileSpeed * DGameTimer.I.nGameSpeed * Time.deltaTime;
        cController.vPos.y += Mathf.Sin(radian) * cController.fMissileSpeed * DGameTimer.I.nGameSpeed * Time.deltaTime;
        // The sprite's z angle is the heading minus 180 degrees; for example, a target straight up
        // (90°) gives -90°.
        vRotVec3.z = (Mathf.Rad2Deg * radian) - 180;
        cController.vSpriteRot.localEulerAngles = vRotVec3;

        transform.parent.localPosition = cController.vPos;

        if (Vector2.Distance((Vector2)cController.m_TargetTrans.getCenPos(), (Vector2)transform.parent.localPosition) <= 25)
        {
            cController.ChangeScene("DBasicMissileHitState");
        }
    }

    //실행 후
    public override void Exit()
    {

    }

    public override string ClassName()
    {
        return "DBasicMissileMoveState";
    }
}
