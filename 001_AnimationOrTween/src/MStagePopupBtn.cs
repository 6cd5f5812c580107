/*
 * Switches the button sprite on each click. The first click shows the mission sprite, the next
 * shows stage info, and so on in turn.
 */
using UnityEngine;

public class MStagePopupBtn : MonoBehaviour
{
	public UISprite pBtn_Sprite;
	public GameObject pStage_GameObject;
	MStagePopupPrefab pStagePopup;

	bool bActive = true;
	
	void Start()
	{
		pStagePopup = pStage_GameObject.GetComponent<MStagePopupPrefab>();
	}

	void OnDestroy()
	{
	}
		
	void OnClick()
	{
		if(!bActive) {
			pBtn_Sprite.spriteName = "CPStageInfoBTN";
		}
		else {
			pBtn_Sprite.spriteName = "CPMissionBTN";
		}

		bActive = !bActive;
	}
}
