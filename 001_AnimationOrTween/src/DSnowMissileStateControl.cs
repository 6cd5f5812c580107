using UnityEngine;

/// <summary>
/// Snow projectile controller; it sits under a parent object that is moved and hidden, while this
/// component runs the states.
/// </summary>
public class DSnowMissileStateControl : DMissileBaseController
{
    //미사일 이동 각도
    public float MoveAngle = 0;

    //미사일을 생성한 시간
    public double fMoveTimeCheck;

    //타겟이 몬스터인지
    public bool bIsMonster;
    
    //스프라이트를 회전하기 위한
    public Transform vSpriteRot;

    void Awake()
    {
        base.Awake();
    }

    // Use this for initialization
    void Start()
    {//Missile의 parent는 Main Unit
        // Reparenting the parent object moves the whole shot under the stage's missile offset.
        transform.parent.parent = HSingleton<DCurStageMng>.I.MissileOffsetTrans;
        ChangeScene("DSnowMissileMoveState");
        fMoveTimeCheck = DGameTimer.I.DefaultGameTime;
        // Starts hidden; it is expected to be shown again when the shot is fired.
        transform.parent.gameObject.SetActive(false);
    }

    // Update is called once per frame
    new void Update()
    {
        // Start time minus current time, so this only trips once DefaultGameTime is 3.5 or more
        // below the launch value.
        if (fMoveTimeCheck-DGameTimer.I.DefaultGameTime >= 3.5)
        {
            transform.parent.gameObject.SetActive(false);
            return;
        }
        base.Update();
    }


    void OnDestroy()
    {
        m_TargetTrans = null;
    }
}
