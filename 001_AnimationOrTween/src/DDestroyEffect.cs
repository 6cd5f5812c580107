using UnityEngine;

/// <summary>
/// Pooled effects are hidden rather than destroyed so they can be reused.
/// </summary>
public class DDestroyEffect : MonoBehaviour {

    public UISpriteAnimation pEffectAni;
    /// <summary>
    /// Extra replays after the first play; 2 shows the animation three times before it hides.
    /// </summary>
    public int nAnimationPlayCount;
    public bool bIsParentDestroy = true;

    // Use this for initialization
    void Start ()
    {
        // Replaces any inspector value. Without a UISpriteAnimation, Update does nothing.
        pEffectAni = this.GetComponent<UISpriteAnimation>();
    }
	
	// Update is called once per frame
	void Update () {


        // 에니메이션이 끝나고, 저장해뒀던 카운트를 비교해서 재생할것인지 삭제할것인지 판단한다.
        if (pEffectAni && !pEffectAni.isPlaying && nAnimationPlayCount == 0)
        {
            if (bIsParentDestroy)
            {
                DestroyParentPrefab();
            }
            else
            {
                DestroyPrefab();
            }
            
        }
        else if (pEffectAni && !pEffectAni.isPlaying && nAnimationPlayCount != 0)
        {
            pEffectAni.Reset();
            nAnimationPlayCount--;
        }
	}

    // 부모 오브젝트를 삭제하는 함수.
    public void DestroyParentPrefab()
    {
        if (transform != null)
        {
            transform.parent.gameObject.SetActive(false);
        }
    }

    // ON_ENABLE과 OBJECT POOLING으로 인해서 그냥 오브젝트만 꺼버리는 함수.
    public void DestroyPrefab()
    {
        this.gameObject.SetActive(false);
    }

    void OnDestroy()
    {
        if (pEffectAni)
        {
            DestroyParentPrefab();
        }
        else
        {
            DestroyPrefab();
        }
    }
}
