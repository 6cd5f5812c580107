/*
 * Shows a monster's HP bar for 3 units of DefaultGameTime after each HP change and hides it
 * otherwise, resetting its baseline whenever the object is re-enabled.
 */
using UnityEngine;

public class DMonsterPrefab : MonoBehaviour
{
	public DMonsterStateControl ObjState;
	public UIProgressBar HpBarProgress;

	double dHPVisibleTime;
	int nBasicHP;
	bool bIsHit;
	// Use this for initialization
	void Start ()
	{
		// Monster types from E_D_MONSTER_NORMALBIG onward use the size-2 bar.
		int nSpriteSize = ObjState.eMonsterType >= E_D_MONSTER_TYPE.E_D_MONSTER_NORMALBIG ? 2 : 1;
		HpBarProgress = HSingleton<HPrefabMng>.I.CreateOverlapPrefab(transform.FindChild("HPUI").gameObject, E_H_RESOURCELOAD.E_4_GameScene, "5_UI/MonsterHPUI" + nSpriteSize).GetComponent<UIProgressBar>();
		Invoke("FirstInit", 0);
	}

	void OnEnable()
	{
		// On the first enable Start has not yet created the bar, so only later re-enables, such as
		// pool reuse, reset it here.
		if (HpBarProgress != null)
		{
			Invoke("FirstInit", 0);
		}
	}

    void OnDestroy()
    {
        if (HpBarProgress != null)
        {
            HSingleton<HPrefabMng>.I.DestroyOverlapPrefab(HpBarProgress.gameObject);
        }
    }

    void FirstInit()
	{
		nBasicHP = ObjState.nHP;
		HpBarProgress.gameObject.SetActive(false);
		bIsHit = false;
	}
	// Update is called once per frame
	void Update ()
	{
		if (HpBarProgress != null)
		{
			if (nBasicHP != ObjState.nHP)
			{
				dHPVisibleTime = DGameTimer.I.DefaultGameTime;
				nBasicHP = ObjState.nHP;
				bIsHit = true;
			}
			if (dHPVisibleTime - DGameTimer.I.DefaultGameTime < 3 && bIsHit)
			{
				HpBarProgress.gameObject.SetActive(true);
				// Fraction of max HP, e.g. 30 of 120 gives 0.25.
				HpBarProgress.value = (float)ObjState.nHP / (float)ObjState.nMaxHP;
			}
			else
			{
				// Clearing bIsHit keeps the bar hidden until the next HP change.
				HpBarProgress.gameObject.SetActive(false);
				bIsHit = false;
			}
		}
	}
}
