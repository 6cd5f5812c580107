/*
 * Keeps an effect over a moving target by copying the target's local position plus PlusPos each
 * frame. The first time it follows after being enabled, it restarts the sprite animations of its
 * direct children. OnEnable clears the target, so code that reuses the effect from a pool has to
 * set FollowTarget again after activating it.
 */
using UnityEngine;
using System.Collections.Generic;

public class DFollowEffect : MonoBehaviour {

    public Transform FollowTarget;
    private Vector3 vPosVec3;
    public Vector3 PlusPos;
    private List<UISpriteAnimation> pSpriteAniList;
    private bool bIsAnimationReset;

	// Use this for initialization
    void Awake()
    {
        pSpriteAniList = new List<UISpriteAnimation>();

        // Only direct children are searched, and the list is built once in Awake, so animations
        // added later are not restarted.
        for (int nChildIndex = 0; nChildIndex < transform.childCount; nChildIndex++)
        {
            UISpriteAnimation pSpriteAni = transform.GetChild(nChildIndex).GetComponent<UISpriteAnimation>();
            if (pSpriteAni != null)
            {
                pSpriteAniList.Add(pSpriteAni);
            }
        }
    }

    void OnEnable()
    {
        FollowTarget = null;
        bIsAnimationReset = false;
    }

	// Update is called once per frame
	void Update () {


        if (FollowTarget != null)
        {
            vPosVec3 = FollowTarget.transform.localPosition + PlusPos;
            transform.localPosition = vPosVec3;

            // 왜 그런지는 모르겠지만 타워가 공격하다가
            // 지우면 이펙트(타워)가 잠깐 보이는 현상 발생..
            if (!bIsAnimationReset)
            {
                for (int nIndex = 0; nIndex < pSpriteAniList.Count; nIndex++)
                {
                    pSpriteAniList[nIndex].Reset();
                }

                bIsAnimationReset = true;
            }
        }


        // Once the target goes inactive, the effect stops moving and stays at its last position.
        if (FollowTarget != null && !FollowTarget.gameObject.activeInHierarchy)
        {
            FollowTarget = null;
        }
	}

    void OnDestroy()
    {
        pSpriteAniList.Clear();
        pSpriteAniList = null;
    }

    void AnimationReset()
    {
    }
}
