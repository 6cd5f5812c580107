/*
 * Flight state for a missile made of several sprites. Enter puts each sprite back at its local
 * origin, and Execute pushes each one outward along its own z rotation every frame. When the first
 * sprite has travelled nAttackRadius, it hands over to the hit state.
 */
using UnityEngine;

public class DMoonMissileMoveState : DState
{
    private DMoonMissileStateControl cController;

    Vector3 vDirectionVec3;

    void Start()
    {
        if (cController == null)
        {
            cController = GetComponent<DMoonMissileStateControl>();
        }
    }

    //상태에 진입할 때 한번 호출되는 함수
    public override void Enter()
    {
        if (cController == null)
        {
            cController = GetComponent<DMoonMissileStateControl>();
        }

        // Resetting positions lets a reused missile start its spread from the centre again.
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
            // The direction comes from each sprite's own z angle. For example, 90 degrees gives
            // cos 0 and sin 1, so that sprite moves straight up.
            vDirectionVec3.x = Mathf.Cos(cController.MissileSprite[i].transform.localEulerAngles.z * Mathf.Deg2Rad);
            vDirectionVec3.y = Mathf.Sin(cController.MissileSprite[i].transform.localEulerAngles.z * Mathf.Deg2Rad);

            // Step length is speed times game speed times the frame delta, so the spread speeds up
            // with the game-speed setting.
            cController.MissileSprite[i].transform.localPosition += vDirectionVec3 * cController.fMissileSpeed * (float)DGameTimer.I.nGameSpeed * Time.deltaTime;
        }

        // Only sprite 0 is measured, so the state change depends on all sprites moving at the same
        // speed.
        if (Vector3.Distance(cController.MissileSprite[0].transform.localPosition, cController.MissileSprite[0].transform.parent.localPosition) >= cController.nAttackRadius)
        {
            cController.ChangeScene("DMoonMissileHitState");
            return;
        }
    }

    //다른 상태로 넘어갈 때 호출하는 함수
    public override void Exit()
    {

    }

    public override string ClassName()
    {
        return "DMoonMissileMoveState";
    }
}
