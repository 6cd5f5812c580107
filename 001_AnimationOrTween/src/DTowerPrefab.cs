/*
 * Manages the extras of a placed tower. Start creates an upgrade indicator and a range ring under
 * it, and Update shows the indicator only when the upgrade is affordable and the tower is below
 * level 2. OnDestroy removes both.
 */
using UnityEngine;

public class DTowerPrefab : MonoBehaviour
{
	public DTowerUpgradeUI UpgradeGam;
	public GameObject UpgradeInfoSprite;
	
	string sPrefabName;

	// Use this for initialization
	void Start ()
	{
		UpgradeInfoSprite = HSingleton<HPrefabMng>.I.CreatePrefab(gameObject,
		                       E_H_RESOURCELOAD.E_4_GameScene,
		                       "2_Tower/UIUpgradeInfoGame",
		                       new Vector3(28, 12, 0),
		                       Vector3.one,
		                       name + "UIUpgradeInfoGame");

		HSingleton<HPrefabMng>.I.CreatePrefab(gameObject,
		                       E_H_RESOURCELOAD.E_4_GameScene,
		                       "2_Tower/UIDRing",
		                       new Vector3(25, -45, 0),
		                       Vector3.one,
		                       name + "UIDRing");

		// DestroyPrefab is later given this name string rather than the ring object, so it must
		// match the name the created ring ends up with.
		sPrefabName = name + "UIDRing(Clone)";
	}

	
	// Update is called once per frame
	void Update ()
	{
		if(HSingleton<DCurStageMng>.I.nMoney < UpgradeGam.cMng.UpgradeMoney || UpgradeGam.cMng.nUpgradeCount == 2)
		{
			UpgradeInfoSprite.SetActive(false);
		}
		else
		{
			UpgradeInfoSprite.SetActive(true);
		}
	}

	public void SetUpgrade()
	{
		UpgradeGam.gameObject.SetActive(true);
	}

	public void SetUnUpgrade()
	{
		UpgradeGam.CloseUI();
	}
	
	void OnDestroy()
	{
		if(HSingleton<HPrefabMng>.I != null)
		{
			HSingleton<HPrefabMng>.I.DestroyPrefab(UpgradeInfoSprite);
			HSingleton<HPrefabMng>.I.DestroyPrefab(sPrefabName);
		}
	}
}
