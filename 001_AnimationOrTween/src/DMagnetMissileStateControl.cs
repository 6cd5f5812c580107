/*
 * Controller for the magnet missile. Start reparents it under the stage's missile offset transform
 * and enters the move state. Update hides it when the target is null.
 */
using UnityEngine;

public class DMagnetMissileStateControl : DMissileBaseController
{
    public int nHitGetMoney;
    public int nUpgradeCount;

    /// <summary>
    /// Splash circle radius that the magnet hit state tests against monsters and tiles.
    /// </summary>
    public int nSplashDistance = 55;

    // Use this for initialization
    void Awake()
    {
        base.Awake();
    }

    void Start()
    {
        transform.parent.parent = DCurStageMng.I.MissileOffsetTrans;
        ChangeScene("DMagnetMissileMoveState");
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
