/*
 * Holds the combat state of a grid object: HP, its size in cells, a slow debuff, a freeze flag and
 * timer, and a damage-over-time counter. It also spawns pooled effects that follow the object's
 * parent. Start derives centre, bottom-left and top-right offsets from the cell size, and the
 * get*Pos methods add them to the parent's local position. SetSlow, SetFreeze, SetDotDamage and
 * HitObject change the state, while Update ends the slow and deals damage ticks, timed against
 * DGameTimer.I.dFlowTime. nHP must hold its starting value before Start runs, since Start copies
 * it to nMaxHP.
 */
using UnityEngine;

public class DObjectState : MonoBehaviour
{
    public int nWidthSize = 1;
    public int nHeightSize = 1;
    public int nHP;
    public int nMaxHP;
    public int nGetMoney;

    [HideInInspector]
    public float fRadius = 27.5f;
    private Vector3 vCenPlusPosVec3 = Vector3.zero;
    private Vector3 vLBPosVec3 = Vector3.zero;
    private Vector3 vRTPosVec3 = Vector3.zero;
    /// <summary>
    /// 1 means no slow; any other value marks a slow as active and makes Update check whether it
    /// has run out.
    /// </summary>
    public int nSlow = 1;    
    private float fSlowDebufTime;
    private double dSlowDebufTimeCheck;
    private bool bIsSkill = false;
    private double dDotTimeCheck;
    private float fDotTime;
    /// <summary>
    /// Ticks of damage over time already dealt; 10 or more means none is running, which Start sets
    /// and SetDotDamage resets to 0.
    /// </summary>
    private int nDotCount;
    public string sLastHitMissileName;    
    public int nStartNum;
    public int nWaveCounting;
    public DDestroyEffect SlowEffect;
    public DDestroyEffect FreezeEffect;
    public bool bIsFreezing = false;
    public float fFreezingTimer = 0.0f;
    public double dFreezingTime = 0.0f;
    public Vector3 vEffectPos;

    // Use this for initialization
    public void Start()
    {


        fRadius = 25.0f;

        // The zero checks make each offset get computed only once, since the steps add to the
        // stored value; for a 2 by 1 object the centre offset becomes (50, -25), with y going
        // negative below the parent's position.
        if (vCenPlusPosVec3 == Vector3.zero)
        {
            vCenPlusPosVec3.x += (fRadius * nWidthSize);
            vCenPlusPosVec3.y -= (fRadius * nHeightSize);
        }

        // Bottom-left lies 50 units per cell row below the parent's position and top-right 50
        // units per cell column to its right, giving (0, -100) and (100, 0) for a 2 by 2 object.
        if (vLBPosVec3 == Vector3.zero)
        {            
            vLBPosVec3.x = 0;
            vLBPosVec3.y -= ((fRadius * 2) * nHeightSize);
        }

        if (vRTPosVec3 == Vector3.zero)
        {
            vRTPosVec3.x += ((fRadius * 2) * nWidthSize);
            vRTPosVec3.y = 0;
        }

        nMaxHP = nHP;

        dDotTimeCheck = 0;

        nDotCount = 10;

        nSlow = 1;
    }

    // Update is called once per frame
    public void Update()
    {
        // When the slow ends, bIsSkill is cleared so SetSlow accepts new slows again, and the slow
        // effect is only deactivated, not destroyed.
        if (nSlow != 1)
        {
            if ((dSlowDebufTimeCheck - DGameTimer.I.dFlowTime) >= fSlowDebufTime)
            {
                nSlow = 1;       
                bIsSkill = false;

                if (SlowEffect != null)
                {
                    SlowEffect.DestroyPrefab();
                }
            }   
        }
        
        // After SetDotDamage, each tick takes 15 HP and adds one to nDotCount, so a full run is 10
        // ticks and 150 HP; HP has no lower bound and may go below zero.
        if (nDotCount < 10)
        {
            if ((dDotTimeCheck - DGameTimer.I.dFlowTime) >= fDotTime)
            {
                ++nDotCount;
                dDotTimeCheck = DGameTimer.I.dFlowTime;
                nHP -= 15;
            }
        }
    }

    public Vector3 getCenPos()
    {
        // Unity's overloaded null check makes this false once the component has been destroyed,
        // and then the origin is returned without touching the transform.
        if (this != null)
        {
            return transform.parent.localPosition + vCenPlusPosVec3;
        }
        else
        {
            return Vector3.zero;
        }
    }

    public Vector3 getLBPos()
    {
        return transform.parent.localPosition + vLBPosVec3;
    }

    public Vector3 getRTPos()
    {
        return transform.parent.localPosition + vRTPosVec3;
    }

    // 미사일 발사 할 때마다 슬로우 미사일 체크해서 Slow를 넣어줘야 한다.
    public void SetSlow(int _nSlow, float fTime, bool bisskill, string sEffectPrefabName)
    {
        // While a skill slow is active, every further call is ignored until Update ends it, so
        // another slow cannot replace it; a non-skill slow is replaced by the next call.
        if (!bIsSkill)
        {
            nSlow = _nSlow;
            fSlowDebufTime = fTime;
            dSlowDebufTimeCheck = DGameTimer.I.dFlowTime;
            bIsSkill = bisskill;

            // 슬로우 이펙트
            if (SlowEffect == null && transform.parent.gameObject.activeInHierarchy)
            {
                vEffectPos = getCenPos();
                // If the pool has nothing for this prefab, a pool of 20 is created and the object
                // it returns is used.
                GameObject SlowEffectPrf = HSingleton<DObjPoolMng>.I.GetObjPool("8_Effect/" + sEffectPrefabName);
                if (SlowEffectPrf == null)
                {
                    SlowEffectPrf = HSingleton<DObjPoolMng>.I.AddObjPool("8_Effect/" + sEffectPrefabName, 20);
                }
                if (SlowEffectPrf != null)
                {
                    SlowEffectPrf.transform.parent = HSingletonScene<HGameSceneMng>.I.EffectOffset;
                    SlowEffectPrf.transform.localPosition = vEffectPos;
                    SlowEffectPrf.transform.localScale = Vector3.one;
                    SlowEffectPrf.SetActive(true);
                    DFollowEffect SlowEffectCom = SlowEffectPrf.GetComponent<DFollowEffect>();
                    if (SlowEffectCom != null)
                    {
                        // The effect is first placed at the object's centre, then given the centre
                        // offset as PlusPos, so DFollowEffect keeps it at that spot as the parent
                        // moves.
                        SlowEffectCom.FollowTarget = transform.parent;
                        vEffectPos = vCenPlusPosVec3;
                        SlowEffectCom.PlusPos = vEffectPos;
                        // SlowEffect stays null when the prefab has no DFollowEffect, so the next
                        // SetSlow call spawns another effect.
                        SlowEffect = SlowEffectPrf.GetComponent<DDestroyEffect>();
                    }
                }
            }
        }
    }

    // 미사일 발사 할 때마다 프리징 미사일 체크해서 Freeze를 넣어줘야 한다.
    public void SetFreeze(float fFreezeTime, string sFreezeEffectName, bool bIsBigSize)
    {
        // Only the flag and the timer are set; nothing in this class counts fFreezingTimer down or
        // clears bIsFreezing.
        bIsFreezing = true;
        fFreezingTimer = fFreezeTime;

        // 프리징 이펙트
        if (FreezeEffect == null && transform.parent.gameObject.activeInHierarchy)
        {
            // Large objects use the prefab named with a "Big" prefix, placed at the centre.
            // FreezeEffect is stored before the follow component is looked up, so later calls
            // spawn no second effect even when the first cannot follow.
            if (bIsBigSize == true)
            {
                vEffectPos = getCenPos();
                GameObject FreezeEffectPrf = HSingleton<DObjPoolMng>.I.GetObjPool("8_Effect/" + "Big" + sFreezeEffectName);

                if (FreezeEffectPrf == null)
                {
                    FreezeEffectPrf = HSingleton<DObjPoolMng>.I.AddObjPool("8_Effect/" + "Big" + sFreezeEffectName, 20);
                }
                if (FreezeEffectPrf != null)
                {
                    FreezeEffectPrf.transform.parent = HSingletonScene<HGameSceneMng>.I.EffectOffset;
                    FreezeEffectPrf.transform.localPosition = vEffectPos;
                    FreezeEffectPrf.transform.localScale = Vector3.one;
                    FreezeEffectPrf.SetActive(true);
                    FreezeEffect = FreezeEffectPrf.GetComponent<DDestroyEffect>();
                    if (FreezeEffect != null)
                    {
                        DFollowEffect FreezeEffectCom = FreezeEffectPrf.GetComponent<DFollowEffect>();
                        if (FreezeEffectCom != null)
                        {
                            FreezeEffectCom.FollowTarget = transform.parent;
                            vEffectPos = vCenPlusPosVec3;
                            FreezeEffectCom.PlusPos = vEffectPos;
                        }
                    }
                }
            }
            else
            {
                GameObject FreezeEffectPrf = HSingleton<DObjPoolMng>.I.GetObjPool("8_Effect/" + sFreezeEffectName);

                if (FreezeEffectPrf == null)
                {
                    FreezeEffectPrf = HSingleton<DObjPoolMng>.I.AddObjPool("8_Effect/" + sFreezeEffectName, 20);
                }

                if (FreezeEffectPrf != null)
                {
                    FreezeEffectPrf.transform.parent = HSingletonScene<HGameSceneMng>.I.EffectOffset;
                    FreezeEffectPrf.transform.localPosition = vEffectPos;
                    FreezeEffectPrf.transform.localScale = Vector3.one;
                    FreezeEffectPrf.SetActive(true);
                    FreezeEffect = FreezeEffectPrf.GetComponent<DDestroyEffect>();
                    if (FreezeEffect != null)
                    {
                        DFollowEffect FreezeEffectCom = FreezeEffectPrf.GetComponent<DFollowEffect>();
                        if (FreezeEffectCom != null)
                        {
                            FreezeEffectCom.FollowTarget = transform.parent;
                            vEffectPos = vCenPlusPosVec3;
                            FreezeEffectCom.PlusPos = vEffectPos;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Starts or restarts a damage-over-time run, with ticks every 0.5 of dFlowTime from now and
    /// the count back at zero.
    /// </summary>
    public void SetDotDamage()
    {
        dDotTimeCheck = DGameTimer.I.dFlowTime;
        fDotTime = 0.5f;
        nDotCount = 0;
    }

    void OnDestroy()
    {
       

    }

    public void HitObject(int nDamage, string sAttackTowerName, bool bIsCreateEffect = true)
    {
        // Damage is subtracted with no lower bound, and sLastHitMissileName keeps only the latest
        // attacker name.
        nHP -= nDamage;
        sLastHitMissileName = sAttackTowerName;

        // 이펙트.
        if (bIsCreateEffect)
        {
            vEffectPos = getCenPos();
            // For "DragoLarva", the effect moves down one radius per extra cell row; with
            // nHeightSize 3, the centre y of -75 becomes -125, the middle of the bottom row.
            if (sAttackTowerName == "DragoLarva")
            {
                vEffectPos.y -= (nHeightSize - 1) * fRadius;
            }
            // The prefab path is built from the attacker name, so "DragoLarva" gives
            // "8_Effect/DDragoLarvaEffectPrefab"; a missing pool is created with room for 10.
            GameObject HitEffect = HSingleton<DObjPoolMng>.I.GetObjPool("8_Effect/D" + sAttackTowerName + "EffectPrefab");
            if (HitEffect == null)
            {
                HitEffect = HSingleton<DObjPoolMng>.I.AddObjPool("8_Effect/D" + sAttackTowerName + "EffectPrefab", 10);
            }
            if (HitEffect != null)
            {
                HitEffect.transform.parent = HSingletonScene<HGameSceneMng>.I.EffectOffset;
                HitEffect.transform.localPosition = vEffectPos;
                HitEffect.transform.localScale = Vector3.one;
                HitEffect.SetActive(true);
                DFollowEffect HitEffectCom = HitEffect.GetComponent<DFollowEffect>();
                // If the parent is already inactive, the effect is shown where it was placed but
                // gets no target, so it does not follow.
                if (HitEffectCom != null && transform.parent.gameObject.activeInHierarchy)
                {
                    HitEffectCom.FollowTarget = transform.parent;
                    vEffectPos = vCenPlusPosVec3;
                    if (sAttackTowerName == "DragoLarva")
                    {
                        vEffectPos.y -= (nHeightSize - 1) * fRadius;
                    }
                    HitEffectCom.PlusPos = vEffectPos;
                }
                else if (HitEffectCom != null && !transform.parent.gameObject.activeInHierarchy)
                {
                    HitEffectCom.FollowTarget = null;
                }
            }
        }
    }
}
