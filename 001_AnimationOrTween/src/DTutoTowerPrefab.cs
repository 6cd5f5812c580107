/*
 * Tutorial tower that spawns a ring child on start and removes it by name when destroyed. Each
 * frame it shows the upgrade hint only when the tower can still be upgraded and the player can
 * afford it. SetUpgrade and SetUnUpgrade open and close the upgrade UI.
 */
using UnityEngine;

public class DTutoTowerPrefab : MonoBehaviour
{
    string sPrefabName;

    public DTutoTowerUpgradeUI UpgradeGam;
    public GameObject UpgradeInfoSprite;
    
    void Start()
    {
        HSingleton<HPrefabMng>.I.CreatePrefab(gameObject, E_H_RESOURCELOAD.E_4_GameScene, "2_Tower/UIDRing", new Vector3(25, -45, 0), Vector3.one, transform.name + "UIDRing");
        // Kept so OnDestroy can remove the ring by the same name.
        sPrefabName = transform.name + "UIDRing" + "(Clone)";
    }
    void OnDestroy()
    {
        HSingleton<HPrefabMng>.I.DestroyPrefab(sPrefabName);
    }

    void Update()
    {
        // An upgrade count of 2 is the maximum, matching the check in
        // DTutoTowerUpgradeUI.UpgradeBtnClick.
        if (HSingleton<DCurStageMng>.I.nMoney < UpgradeGam.cMng.UpgradeMoney || UpgradeGam.cMng.nUpgradeCount == 2)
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
        // Activating the UI triggers its OnEnable, which plays the scale-up tween.
        UpgradeGam.gameObject.SetActive(true);
    }

    public void SetUnUpgrade()
    {
        // Only starts the scale-down tween; the object is not deactivated here.
        UpgradeGam.CloseUI();
    }
}
