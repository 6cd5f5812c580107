/*
 * Handles taps on tutorial ground markers, choosing the action from the name of the popup two
 * levels up. "Upgrade" opens the tower's upgrade UI and the next upgrade popup. "TargetSetting"
 * forces the attack target onto a named object and shows the target marker. "TargetUnSetting"
 * clears the target. Any other name advances the build tutorial.
 */
using UnityEngine;

public class DTutorialGroundClick : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnClick()
    {
        // Checked first, so a name containing "Upgrade" takes this branch even if it also contains
        // a target keyword.
        if (transform.parent.parent.name.Contains("Upgrade"))
        {
            DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_TW_SELECT);

            HSingleton<HPrefabMng>.I.DestroyPrefab(transform.parent.parent.name);

            // Relies on DTutorialBasicTowerBuild having stored the built tower here earlier.
            HSingletonScene<DTutorialStateMng>.I.OnTowerPrefab.SetUpgrade();
            
            HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_4_GameScene, "9_Tutorial/TowerUpgradeScene/DUpgradeTutorial_2_PopupPrefab");
            
        }
        else if (transform.parent.parent.name.Contains("TargetSetting"))
        {
            // GameObject.Find returns null if the named object is absent, and then this line
            // throws.
            HSingleton<DCurStageMng>.I.CompulsionTargetObj = GameObject.Find("D1x1_ObjIceCreamPrefab").transform.FindChild("MotionState").GetComponent<DTile>();

            // The marker is created only once; any leftover clone is destroyed first so only one
            // exists.
            if (HSingleton<DCurStageMng>.I.TargetDisplayGame == null)
            {
                HSingleton<HPrefabMng>.I.DestroyPrefab("5_UI/DTargetDisplayprefab(Clone)");

                HSingleton<DCurStageMng>.I.TargetDisplayGame = HSingleton<HPrefabMng>.I.CreatePrefab("CC_Offset", E_H_RESOURCELOAD.E_4_GameScene, "5_UI/DTargetDisplayprefab").GetComponent<UIPanel>();
            }

            // Moving the marker under the target's parent lets the stored local offset place it
            // over the target.
            HSingleton<DCurStageMng>.I.TargetDisplayGame.transform.parent = HSingleton<DCurStageMng>.I.CompulsionTargetObj.transform.parent;
            HSingleton<DCurStageMng>.I.TargetDisplayGame.transform.localPosition = HSingleton<DCurStageMng>.I.vP27_P23Pos;

            // Targets two tiles wide are shifted 25 units right so the marker sits over their
            // center.
            if (HSingleton<DCurStageMng>.I.CompulsionTargetObj.nWidthSize == 2)
            {
                HSingleton<DCurStageMng>.I.TargetDisplayGame.transform.localPosition += Vector3.right * 25.0f;
            }

            HSingleton<DCurStageMng>.I.TargetDisplayGame.enabled = true;
            HSingleton<DCurStageMng>.I.TargetDisplayGame.gameObject.SetActive(true);
            DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_FOCUS);
        }
        else if (transform.parent.parent.name.Contains("TargetUnSetting"))
        {
            HSingleton<DCurStageMng>.I.CompulsionTargetObj = null;
            // Assumes the marker was created by an earlier TargetSetting tap.
            HSingleton<DCurStageMng>.I.TargetDisplayGame.gameObject.SetActive(false);
        }
        else
        {
            DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_TW_SELECT);

            HSingleton<HPrefabMng>.I.DestroyPrefab(transform.parent.parent.name);
            // Fallback for build-tutorial markers, advancing to the second build popup.
            HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_4_GameScene, "9_Tutorial/TowerBuildScene/DBuildTutorial_2_PopupPrefab");
        }
    }
}
