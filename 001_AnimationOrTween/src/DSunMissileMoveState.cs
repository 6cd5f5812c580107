/*
 * Move state for the sun burst. Entry resets every sprite to local zero, and each frame pushes
 * each sprite along its z angle plus 180° by speed × game speed × frame time. The hit state is
 * requested once sprite 0 is nAttackRadius away from its parent's local position.
 */
using UnityEngine;

public class DSunMissileMoveState : DState
{
    DSunMissileStateControl cController;
    Vector3 vDirectionVec3;

    public DSunMissileMoveState()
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
            // Adding 180° reverses the facing; for example, a sprite at 0° moves along (-1, 0).
            vDirectionVec3.x = Mathf.Cos((cController.MissileSprite[i].transform.localEulerAngles.z + 180) * Mathf.Deg2Rad);
            vDirectionVec3.y = Mathf.Sin((cController.MissileSprite[i].transform.localEulerAngles.z + 180) * Mathf.Deg2Rad);

            cController.MissileSprite[i].transform.localPosition +=
                vDirectionVec3 * cController.fMissileSpeed * DGameTimer.I.nGameSpeed * Time.deltaTime;
        }

        // All sprites share one speed, so sprite 0 stands for the rest. An empty array would throw
        // here.
        if (Vector3.Distance(cController.MissileSprite[0].transform.localPosition, cController.MissileSprite[0].transform.parent.localPosition) >= cController.nAttackRadius)
        {
            cController.ChangeScene("DSunMissileHitState");
        }
    }

    //실행 후
    public override void Exit()
    {
        
    }

    public override string ClassName()
    {
        return "DSunMissileMoveState";
    }
}
