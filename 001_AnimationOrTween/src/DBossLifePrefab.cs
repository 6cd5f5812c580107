/*
 * Each frame, copies the boss's remaining health from the shared stage manager onto the slider.
 * Nothing is updated while BossLifeState is null.
 */
using UnityEngine;

public class DBossLifePrefab : MonoBehaviour {
    public UISlider BossLifeSprite;

	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
        if (HSingleton<DCurStageMng>.I.BossLifeState != null)
        {

            // The float casts keep the ratio fractional. For example, nHP 30 of nMaxHP 120 gives
            // 0.25, where integer division would give 0.
            BossLifeSprite.sliderValue = ((float)HSingleton<DCurStageMng>.I.BossLifeState.nHP / (float)HSingleton<DCurStageMng>.I.BossLifeState.nMaxHP);
        }
        else // 보스라이프 활성화 여부
        if (HSingleton<DCurStageMng>.I.BossLifeState != null && !HSingleton<DCurStageMng>.I.BossLifeState.transform.parent.gameObject.activeInHierarchy)
        {
            BossLifeSprite.transform.FindChild("BossLifeFore").GetComponent<UISprite>().enabled = false;
        }
	}
}
