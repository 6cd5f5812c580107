/*
 * On star click, plays the press animation and opens the star popup from stage-select resources.
 */
using UnityEngine;

public class MStarEnenoughBtn : MonoBehaviour
{
	public Animation Touch_Anim;

	void OnDestroy()
	{
	}
	
	void OnStarClick()
	{
		Touch_Anim.Play("MButton_Click");

        HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_3_StageSelectScene, "MStarPopupPrefab", string.Empty, string.Empty);
	}
}
