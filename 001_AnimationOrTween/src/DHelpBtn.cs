/*
 * Plays the button's click animation, then opens DUIHelpPrefab as a popup at "PopupOffset" from
 * the stage-select resources.
 */
using UnityEngine;

public class DHelpBtn : MonoBehaviour {

    public Animation Touch_Anim;

    public void OnClick()
    {
        Touch_Anim.Play("MButton_Click");

        HSingleton<HPrefabMng>.I.CreatePopupPrefab(
                "PopupOffset",
                E_H_RESOURCELOAD.E_3_StageSelectScene,
                "DUIHelpPrefab",
                string.Empty,
                string.Empty);
    }
}
