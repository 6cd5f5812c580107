/*
 * Tutorial confirm buttons. Each one closes its own popup and opens step 1 of either the build or
 * the upgrade tutorial.
 */
using UnityEngine;

public class DTutorialBtn : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void BuildOkBtn()
    {
        // The popup root is taken to be two levels above this button, and its name is what
        // DestroyPrefab looks up.
        HSingleton<HPrefabMng>.I.DestroyPrefab(transform.parent.parent.name);
        HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_4_GameScene, "9_Tutorial/TowerBuildScene/DBuildTutorial_1_PopupPrefab");
    }

    public void UpgradeOkBtn()
    {
        HSingleton<HPrefabMng>.I.DestroyPrefab(transform.parent.parent.name);
		// Same pattern as BuildOkBtn, but it opens the upgrade sequence.
		HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_4_GameScene, "9_Tutorial/TowerUpgradeScene/DUpgradeTutorial_1_PopupPrefab");
    }
}
