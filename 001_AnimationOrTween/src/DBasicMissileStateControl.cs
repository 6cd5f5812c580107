/*
 * Controller for the basic missile. Start moves the missile's parent under the stage's missile
 * offset transform and enters the move state. Update hides the missile and skips the base update
 * once the target is null.
 */
using UnityEngine;

public class DBasicMissileStateControl : DMissileBaseController
{
    public Transform vSpriteRot;

    // Use this for initialization
    void Awake()
    {
        base.Awake();
    }

    void Start()
    {
        transform.parent.parent = DCurStageMng.I.MissileOffsetTrans;
        ChangeScene("DBasicMissileMoveState");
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
