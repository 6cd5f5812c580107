/*
 * Missile controller. In Start it moves its parent under the stage's missile offset, enters
 * DCarrot1MissileMoveState and hides the parent until a shot is set up. Awake and Update defer to
 * the base controller.
 */
using UnityEngine;

public class DCarrot1MissileStateControl : DMissileBaseController
{
    public UISprite MissileSprite;

    void Awake()
    {
        base.Awake();
    }

    void Start()
    {
        this.transform.parent.parent = HSingleton<DCurStageMng>.I.MissileOffsetTrans;
        this.ChangeScene("DCarrot1MissileMoveState");
        this.transform.parent.gameObject.SetActive(false);
    }

    void Update()
    {
        base.Update();
    }

    void OnDestroy()
    {
        this.m_TargetTrans = null;
    }
}
