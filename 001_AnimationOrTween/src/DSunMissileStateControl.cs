/*
 * Controller for the sun burst. Start reparents it under the stage's missile offset transform,
 * enters the move state, then deactivates the parent. Update has no target check.
 */
using UnityEngine;

public class DSunMissileStateControl : DMissileBaseController
{
    public UISprite[] MissileSprite;

    // Use this for initialization
    void Awake()
    {
        base.Awake();
    }

    void Start()
    {
        transform.parent.parent = DCurStageMng.I.MissileOffsetTrans;

        ChangeScene("DSunMissileMoveState");
        transform.parent.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        base.Update();
    }

    void OnDestroy()
    {
        m_TargetTrans = null;
    }

}
