/*
 * Move state for the area burst. Entry puts every sprite back at local zero, and each frame moves
 * each sprite along its own z angle by speed × game speed × frame time. Once sprite 0 is
 * nAttackRadius away from its parent's local position, the hit state is requested.
 */
using UnityEngine;

public class DSnowFlowerMissileMoveState : DState
{
    DSnowFlowerMissileStateControl cController;
    Vector3 vDirectionVec3;

    public DSnowFlowerMissileMoveState()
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

        for (int i = 0; i < cController.MissileSprite.Length; i++)
        {
            cController.MissileSprite[i].transform.localPosition = Vector3.zero;
        }

        vDirectionVec3 = Vector3.zero;
    }

    public override void Execute(float dt)
    {
        for (int i = 0; i < cController.MissileSprite.Length; i++)
        {
            // The direction is the unit vector for the sprite's z angle; for example, 90° gives
            // (0, 1). Angles are never changed here.
            vDirectionVec3.x = Mathf.Cos(cController.MissileSprite[i].transform.localEulerAngles.z * Mathf.Deg2Rad);
            vDirectionVec3.y = Mathf.Sin(cController.MissileSprite[i].transform.localEulerAngles.z * Mathf.Deg2Rad);

            cController.MissileSprite[i].transform.localPosition +=
                vDirectionVec3 * cController.fMissileSpeed * DGameTimer.I.nGameSpeed * Time.deltaTime;
        }

        // All sprites move at one speed, so sprite 0 stands for the rest. An empty array would
        // throw here.
        if (Vector3.Distance(cController.MissileSprite[0].transform.localPosition, cController.MissileSprite[0].transform.parent.localPosition) >= cController.nAttackRadius)
        {
            cController.ChangeScene("DSnowFlowerMissileHitState");
        }
    }

    //실행 후
    public override void Exit()
    {
        
    }

    public override string ClassName()
    {
        return "DSnowFlowerMissileMoveState";
    }
}
