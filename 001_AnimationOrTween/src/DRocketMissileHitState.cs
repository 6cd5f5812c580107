using UnityEngine;

/// <summary>
/// Rocket end state; damage is already applied during the move, so this only hides the shot and
/// clears its hit list.
/// </summary>
public class DRocketMissileHitState : DState
{

    private DRocketMissileStateControl cController;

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
        transform.parent.gameObject.SetActive(false);
        cController.ShotEnd();

    }

    //상태에 진입해 있을 때 반복되는 함수
    public override void Execute(float dt)
    {
        
    }

    //다른 상태로 넘어갈 때 호출하는 함수
    public override void Exit()
    {

    }

    public override string ClassName()
    {
        return "DRocketMissileHitState";
    }
}
