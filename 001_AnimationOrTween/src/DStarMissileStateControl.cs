/*
 * Controller for the star missile. Start reparents it under the stage's missile offset transform
 * and enters the move state. Update hides it and skips the base update when the target is null.
 */
using UnityEngine;

public class DStarMissileStateControl : DMissileBaseController
{
    public Transform vSpriteRotTrans;
    public int nSplashDistance = 75;

    // Use this for initialization
    void Awake()
    {
        base.Awake();
    }

    void Start()
    {
        transform.parent.parent = DCurStageMng.I.MissileOffsetTrans;
        ChangeScene("DStarMissileMoveState");
    }

    // Update is called once per frame
    void Update()
    {
        if (m_TargetTrans == null)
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
