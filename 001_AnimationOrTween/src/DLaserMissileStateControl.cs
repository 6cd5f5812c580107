/*
 * Controller for the laser. Start reparents the laser under the stage's missile offset transform
 * and enters the move state. That state reads fHitDelay and nAttackSpd, which are set through
 * AttackDelaySetting and SetAttSpd.
 */
using UnityEngine;

public class DLaserMissileStateControl : DMissileBaseController
{
    public UISprite CenLaserSprite;
    public float fHitDelay;
    public int nAttackSpd;
    public int nUpgradeCount;

    // Use this for initialization
    void Awake()
    {
        base.Awake();
    }

    void Start()
    {
        transform.parent.parent = DCurStageMng.I.MissileOffsetTrans;

        ChangeScene("DLaserMissileMoveState");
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

    public void AttackDelaySetting(float _fHitDelay)
    {
        fHitDelay = _fHitDelay;
    }

    /// <summary>
    /// nAttackSpd is a divisor in the move state: a value of zero makes the hit interval infinite,
    /// so no hits occur.
    /// </summary>
    public void SetAttSpd(int nAttSpd, int nUpgradeCount)
    {
        nAttackSpd = nAttSpd;
        this.nUpgradeCount = nUpgradeCount;
    }

}
