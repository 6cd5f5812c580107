/*
 * Tower selection popup. It scales in on enable, builds its upgrade and sell buttons in Awake,
 * shows the sell refund and upgrade price, and switches the upgrade button between maxed,
 * unaffordable and active looks. Button clicks send the controller to its Upgrade or Destroy state
 * through FindScene.
 */
using UnityEngine;

public class DTowerUpgradeUI : MonoBehaviour
{
	public DTowerBaseController cMng;
	public UISprite RadiusSprite;

	public TweenScale ScaleUpTween;
	public TweenScale ScaleDownTween;

	public BoxCollider UpgradeBtnCollider;
	public UISprite UpgradeBtnSprite;
	private Transform UpgradeBtnTrans;

	private Transform DestroyBtnTrans;

	public UILabel PriceLabel;
	public GameObject PriceGame;
	public UILabel DestroyLabel;

	/// <summary>
	/// Awake runs before the first OnEnable, so the button fields it replaces are ready here.
	/// </summary>
	void OnEnable()
	{
		ScaleUpTween.enabled = true;
		ScaleUpTween.ResetToBeginning();
		ScaleUpTween.Play();
		ScaleDownTween.enabled = false;

		int nMoney = 0;
		// Same refund rule as selling: 80 percent of the buy entries for levels 0 to
		// nUpgradeCount, offset by nTowerType; entries 100 and 60 at level 1 show 128.
		for(int n = 0; n < cMng.nUpgradeCount + 1; n++)
		{
			nMoney += HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_BASICTOWER_BUY_MONEY + cMng.nTowerType + n);
		}

		nMoney = (int)(nMoney * 0.8f);
		DestroyLabel.text = nMoney.ToString();
		
		if(cMng.nUpgradeCount == 2)
		{
			UpgradeBtnCollider.enabled = false;
			UpgradeBtnSprite.spriteName = "IGTowerSelEndSprite";
		}
		else if(HSingleton<DCurStageMng>.I.nMoney < cMng.UpgradeMoney)
		{
			UpgradeBtnCollider.enabled = false;
			UpgradeBtnSprite.spriteName = "IGTowerSelUpSprite";
		}
		else
		{
			UpgradeBtnCollider.enabled = true;
			UpgradeBtnSprite.spriteName = "IGTowerSelUpBTN";
		}
	}

	void Awake()
	{
		RadiusSprite.atlas = HSingletonScene<HGameSceneMng>.I.AtlasPrefab;

		// The created buttons replace any collider, sprite and labels set in the inspector. Their
		// UIButtonMessage target is this object, so click messages come to this component.
		UpgradeBtnTrans = HSingleton<HPrefabMng>.I.CreatePrefab(gameObject,
		                                                  E_H_RESOURCELOAD.E_4_GameScene,
		                                                  "2_Tower/UIUpgradeBtn",
		                                                  new Vector3(0, 70, 0),
		                                          Vector3.one,
		                                          transform.parent.name + "DUpgradeBtn").transform;
		UpgradeBtnTrans.transform.GetComponent<UIButtonMessage>().target = this.gameObject;
		
		DestroyBtnTrans = HSingleton<HPrefabMng>.I.CreatePrefab(gameObject,
		                                                        E_H_RESOURCELOAD.E_4_GameScene,
		                                                        "2_Tower/UIDestroyBtn",
		                                                        new Vector3(0, -70, 0),
		                                                        Vector3.one,
		                                                        transform.parent.name + "DDestroyBtn").transform;
		DestroyBtnTrans.transform.GetComponent<UIButtonMessage>().target = this.gameObject;

		UpgradeBtnCollider = UpgradeBtnTrans.GetComponent<BoxCollider>();
		UpgradeBtnSprite = UpgradeBtnTrans.FindChild("Background").GetComponent<UISprite>();

		PriceGame = UpgradeBtnTrans.FindChild("PriceGame").gameObject;
		PriceLabel = PriceGame.transform.FindChild("PriceLabel").GetComponent<UILabel>();

		DestroyLabel = DestroyBtnTrans.FindChild("DestroyPriceLabel").GetComponent<UILabel>();
	}

	void OnDestroy()
	{
		if(HSingleton<HPrefabMng>.I != null)
		{
			HSingleton<HPrefabMng>.I.DestroyPrefab(UpgradeBtnTrans.gameObject);
			HSingleton<HPrefabMng>.I.DestroyPrefab(DestroyBtnTrans.gameObject);
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		// The ring is sized as a diameter, so a range of 150 gives 300.
		RadiusSprite.width = cMng.nAttackDistance * 2;
		RadiusSprite.height = cMng.nAttackDistance * 2;

		// Near the top or bottom edge, the button that would stick out is moved to the right side
		// instead.
		if(transform.parent.transform.localPosition.y >= 120)
		{
			UpgradeBtnTrans.localPosition = new Vector3(70, 0, 0);
		}
		else if(transform.parent.transform.localPosition.y < -20)
		{
			DestroyBtnTrans.localPosition = new Vector3(70, 0, 0);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(gameObject.layer == LayerMask.NameToLayer("Tower"))
		{
			gameObject.layer = LayerMask.NameToLayer("PopupOffset_II");
		}

		// Price and button look are refreshed every frame because money can change while the popup
		// is open.
		if(cMng.nUpgradeCount == 2)
		{
			PriceGame.SetActive(false);
		}
		else
		{
			PriceLabel.text = cMng.UpgradeMoney.ToString();
		}

		if(cMng.nUpgradeCount == 2)
		{
			UpgradeBtnCollider.enabled = false;
			UpgradeBtnSprite.spriteName = "IGTowerSelEndSprite";
		}
		else if(HSingleton<DCurStageMng>.I.nMoney < cMng.UpgradeMoney)
		{
			UpgradeBtnCollider.enabled = false;
			UpgradeBtnSprite.spriteName = "IGTowerSelUpSprite";
		}
		else
		{
			UpgradeBtnCollider.enabled = true;
			UpgradeBtnSprite.spriteName = "IGTowerSelUpBTN";
		}
	}

	public void UpgradTower()
	{
		if(HSingleton<DCurStageMng>.I.bIsGameStart == true)
		{
			DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_TW_UPGRADE);
		}

		// After an upgrade the ring is resized to the new range; a range of 175 gives 350.
		RadiusSprite.width = cMng.nAttackDistance * 2;
		RadiusSprite.height = cMng.nAttackDistance * 2;
	}

	/// <summary>
	/// Only levels below 2 can upgrade, and the popup closes either way.
	/// </summary>
	void UpgradeBtnClick()
	{
		//레벨이 max가 아니라면 업그레이드로 씬을 넘긴다.

		if(cMng.nUpgradeCount < 2)
		{
			int nUpgradeNum = cMng.FindScene("Upgrade");
			if(nUpgradeNum != -1)
			{
				cMng.ChangeScene(nUpgradeNum);
			}
		}

		CloseUI();
	}

	void DestroyBtnClick()
	{
		int nDestroyNum = cMng.FindScene("Destroy");
		if(nDestroyNum != -1)
		{
			cMng.ChangeScene(nDestroyNum);
		}
	}

	public void CloseUI()
	{
		// Only plays the scale-down tween; the object stays active.
		ScaleUpTween.enabled = false;
		ScaleDownTween.enabled = true;

		ScaleDownTween.ResetToBeginning();
		ScaleDownTween.Play();
	}
}
