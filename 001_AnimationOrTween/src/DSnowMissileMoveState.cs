/*
 * Flight state for the snow missile. Each frame Execute moves the root along MoveAngle and turns
 * the sprite to match. It then stops at the first monster within 25 units of its centre, or
 * failing that at the first tile whose rectangle touches a 10-unit circle. The hit object is
 * stored as the controller's target with bIsMonster set to match, and the state switches to the
 * hit state.
 */
using UnityEngine;

public class DSnowMissileMoveState : DState
{
    private DSnowMissileStateControl cController;


    private float fMoveDistance;

    Vector3 vRotVec3;

    void Start()
    {
        if (cController == null)
        {
            cController = GetComponent<DSnowMissileStateControl>();
        }
    }

    //상태에 진입할 때 한번 호출되는 함수
    public override void Enter()
    {
        if (cController == null)
        {
            cController = GetComponent<DSnowMissileStateControl>();
        }


        fMoveDistance = 0f;
        // Only the z component of this copy is changed later, so the sprite's other rotation axes
        // are kept.
        vRotVec3 = cController.vSpriteRot.localEulerAngles;
    }

    //상태에 진입해 있을 때 반복되는 함수
    public override void Execute(float dt)
    {
        cController.vPos = transform.parent.localPosition;
        // MoveAngle is in radians. Movement scales with fMissileSpeed, game speed and the frame
        // delta, the same as the rocket.
        cController.vPos.x += Mathf.Cos(cController.MoveAngle) * cController.fMissileSpeed * DGameTimer.I.nGameSpeed * Time.deltaTime;
        cController.vPos.y += Mathf.Sin(cController.MoveAngle) * cController.fMissileSpeed * DGameTimer.I.nGameSpeed * Time.deltaTime;

        vRotVec3.z = cController.MoveAngle * Mathf.Rad2Deg;
        cController.vSpriteRot.localEulerAngles = vRotVec3;

        transform.parent.localPosition = cController.vPos;

        // Monsters are tested before tiles, so when both are touched in one frame the monster
        // becomes the target.
        for (int i = 0; i < HSingleton<DCurStageMng>.I.MonsterList.Count; i++)
        {
            if (Vector3.Distance(HSingleton<DCurStageMng>.I.MonsterList[i].getCenPos(), transform.parent.localPosition) <= 25f)
            {
                cController.m_TargetTrans = HSingleton<DCurStageMng>.I.MonsterList[i];
                cController.bIsMonster = true;
                cController.ChangeScene("DSnowMissileHitState");
                // Returning right after the state change stops any further object from overwriting
                // the chosen target.
                return;
            }
        }

        for (int i = 0; i < HSingleton<DCurStageMng>.I.TileList.Count; i++)
        {
            // Tiles use a rectangle test built from their left-bottom and right-top corners,
            // unlike the distance test used for monsters.
            if( DMath.CircleToRect(transform.parent.localPosition,10f,HSingleton<DCurStageMng>.I.TileList[i].getLBPos(), HSingleton<DCurStageMng>.I.TileList[i].getRTPos())){
                cController.m_TargetTrans = HSingleton<DCurStageMng>.I.TileList[i];
                cController.bIsMonster = false;
                cController.ChangeScene("DSnowMissileHitState");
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
        return "DSnowMissileMoveState";
    }
}
