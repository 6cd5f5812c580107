/*
 * Shop popup that refreshes the gem label and item unlock state every frame. For each unlocked
 * skill it destroys that item's cover object and enables its collider; locked skills get the
 * collider disabled. GameItem and GameCollider are parallel, so GameCollider needs at least as
 * many entries.
 */
using UnityEngine;

public class MShopPopupPrefab : MonoBehaviour {
	
	public UILabel pMoney_Label;

	public GameObject[] GameItem;

	public GameObject[] GameCollider;

    private Animation Buy_Anim;

	void Start () {
		pMoney_Label.text = HSingleton<HMng>.I.UserTable.gem.ToString();
        // An object named "PlusSprite" with an Animation must exist when Start runs; BuyMoneyBtn
        // relies on it.
        Buy_Anim = GameObject.Find("PlusSprite").gameObject.GetComponent<Animation>();
	}
	
	void Update () {
		pMoney_Label.text = HSingleton<HMng>.I.UserTable.gem.ToString();
		// A charge state of 3 is reset to 0 while this popup is open.
		if(HSingletonScene<HMenuSceneMng>.I.nChargeState == 3)
		{
			HSingletonScene<HMenuSceneMng>.I.nChargeState = 0;
		}
		for(int i = 0 ; i < GameItem.Length ; ++i)
		{
			if(HSingleton<HMng>.I.bSkillUnlock[i] == true)
			{
                Destroy(GameItem[i]);
                GameCollider[i].collider.enabled = true;
			}
			else
			{
				GameCollider[i].collider.enabled = false;
			}
		}
	}
	
	void OnExit () {
	}
	
	void OnDestroy()
	{
		pMoney_Label = null;
	}

	void DestroyPrefab()
	{
		// Sets the menu scene's active flag back to true before the popup removes itself.
		HSingletonScene<HMenuSceneMng>.I.bActive = true;
		HSingleton<HPrefabMng>.I.DestroyPrefab(transform.name);
    }
	void BuyMoneyBtn()
	{
        Buy_Anim.Play("MButton_Click");
		HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset",E_H_RESOURCELOAD.E_3_StageSelectScene,"MChargeMoneyPopupPrefab");
	}
}
