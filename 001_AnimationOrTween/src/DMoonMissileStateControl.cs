/*
 * Controller for the spreading missile. Start moves the missile root under the stage's missile
 * offset transform, enters the move state and hides the root until it is used. Update simply runs
 * the base controller.
 */
using UnityEngine;

public class DMoonMissileStateControl : DMissileBaseController
{

    public UISprite[] MissileSprite;

    void Awake()
    {
        base.Awake();

    }

    // Use this for initialization
    void Start()
    {
        transform.parent.parent = HSingleton<DCurStageMng>.I.MissileOffsetTrans;
        ChangeScene("DMoonMissileMoveState");
        transform.parent.gameObject.SetActive(false);
    }

    // Update is called once per frame
    new void Update()
    {
        base.Update();
    }

    void OnDestroy()
    {
        m_TargetTrans = null;
    }
}
