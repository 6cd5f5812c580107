/*
 * Moves one missile each frame along the controller's MoveAngle and turns its sprite to match.
 * Each monster within 50 units takes a hit at most once per shot, and every hit is recorded in the
 * controller's m_ObjList.
 */
using UnityEngine;

public class DCarrot3MissileMoveState : DState
{
    private DCarrot3MissileStateControl cController;

    Vector3 vRotVec3;
    float fMoveDistance;

    void Start()
    {
        if (null == cController)
        {
            cController = GetComponent<DCarrot3MissileStateControl>();
        }
    }

    public override void Enter()
    {
        if (null == cController)
        {
            cController = GetComponent<DCarrot3MissileStateControl>();
        }

        vRotVec3 = cController.vSpriteRotTrans.localEulerAngles;

        fMoveDistance = 0;
    }

    public override void Execute(float dt)
    {
        cController.vPos = transform.parent.localPosition;
        // The step length is speed × game speed × frame time; e.g. speed 300, game speed 1 and
        // 0.02 s give 6 units along the angle.
        cController.vPos.x += Mathf.Cos(cController.MoveAngle) * cController.fMissileSpeed * DGameTimer.I.nGameSpeed * Time.deltaTime;
        cController.vPos.y += Mathf.Sin(cController.MoveAngle) * cController.fMissileSpeed * DGameTimer.I.nGameSpeed * Time.deltaTime;

        // MoveAngle is in radians, as Cos and Sin use it, so it is converted to degrees for the
        // Euler z.
        vRotVec3.z = cController.MoveAngle * Mathf.Rad2Deg;
        cController.vSpriteRotTrans.localEulerAngles = vRotVec3;

        transform.parent.localPosition = cController.vPos;

		for (int i = 0; i < HSingleton<DCurStageMng>.I.MonsterList.Count; ++i)
        {
            if (false == cController.m_ObjList.Contains(HSingleton<DCurStageMng>.I.MonsterList[i]) &&
				50f >= Vector3.Distance(HSingleton<DCurStageMng>.I.MonsterList[i].getCenPos(), transform.parent.localPosition))
            {
				HSingleton<DCurStageMng>.I.MonsterList[i].HitObject (cController.nBasicAttack, "Firering", true);
                cController.m_ObjList.Add(HSingleton<DCurStageMng>.I.MonsterList[i]);
            }
        }
        
    }

    public override void Exit()
    {

    }

    public override string ClassName()
    {
        return "DCarrot3MissileMoveState";
    }
}
