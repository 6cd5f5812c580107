/*
 * Settings button: plays the click animation, turns the saved BGM and effect flags into full or
 * muted volume, then opens the settings popup.
 */
using UnityEngine;


public class DSettingBtn : MonoBehaviour
{
    public Animation Touch_Anim;

    public void OnClick()
    {
        Touch_Anim.Play("MButton_Click");

        // A flag of 1 gives volume 1.0 and any other value gives 0.0; PlayerPrefs.GetInt returns 0
        // for a missing key, so an unset flag mutes.
        DAudioManager.I.fVolumeBG = (PlayerPrefs.GetInt("BGM") == 1) ? 1.0f : 0.0f;
        DAudioManager.I.fVolumeEffect = (PlayerPrefs.GetInt("EffectSound") == 1) ? 1.0f : 0.0f;

        HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_3_StageSelectScene, "DUISettingPrefab");
    }
}
