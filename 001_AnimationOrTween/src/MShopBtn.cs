/*
 * Shop button: press, click and collision-exit each play their own button animation, and a click
 * also opens the shop popup.
 */
using UnityEngine;

public class MShopBtn : MonoBehaviour {

    public Animation Touch_Anim;

	void OnDestroy()
	{

	}

	void OnClick()
	{
        Touch_Anim.Play("MButton_Click");
		HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_3_StageSelectScene, "MShopPopupPrefab");
	}
    void OnPress()
    {
        Touch_Anim.Play("MButton_Press");
    }
    void OnCollisionExit(Collision other)
    {
        Touch_Anim.Play("MButton_MouseOut");
    }
}
