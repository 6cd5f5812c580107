/*
 * Character purchase popup for the character index nCharacterNum. Start reads that character's gem
 * and cash prices from the value table and hides an option whose price is zero or less. It fills
 * the labels and spawns the character's sprite prefab, which OnDestroy removes again. The gem
 * button either opens a charge popup or sends a buy request. The point button stores the character
 * id in HMng.sLastBuyCharacter and starts a money flow. The success and fail handlers read that
 * stored id back when they build their log entries, so it must be set before they run.
 */
using UnityEngine;
using JsonFx.Json;
using System.Collections.Generic;

public class DCharacterBuyPopup : MonoBehaviour 
{
	public int nCharacterNum;

	float fCashCount;
	int nGemCount;
	public UILabel GemPriceLabel;
	public UILabel PointPriceLabel;
	public UILabel HowToLabel;
		
	public Animation[] Touch_Anim;

	public UILabel pCharacterNameLabel;
	GameObject CharacterPrefabGame;

	void Start()
	{
		// Character info holds four entries per character, so the offset is nCharacterNum * 4; for
		// character 2 this reads the entry 8 past CARROT_1_CASH, and the next line reads 8 past
		// CARROT_1_PRICE.
		fCashCount = HSingleton<DValueTableMng>.I.GetCharacterInfo(E_D_CHARACTER_INFO.E_D_CARROT_1_CASH + nCharacterNum * 4);
		nGemCount = HSingleton<DValueTableMng>.I.GetCharacterInfo(E_D_CHARACTER_INFO.E_D_CARROT_1_PRICE + nCharacterNum * 4);
		
		// Only one option is removed: a non-positive cash price leaves only the gem panel,
		// centred, and the gem price is checked only when cash is positive. When both prices are
		// positive, both panels stay where the layout put them.
		if(fCashCount <= 0) {
			GemPriceLabel.transform.parent.localPosition = Vector3.zero;
			PointPriceLabel.transform.parent.gameObject.SetActive(false);
		}
		else if(nGemCount <= 0) {
			PointPriceLabel.transform.parent.localPosition = Vector3.zero;
			GemPriceLabel.transform.parent.gameObject.SetActive(false);
		}

		GemPriceLabel.text = nGemCount.ToString();
		// The ".00" is a fixed suffix added to the number's text, so a cash price of 3 shows as
		// "3.00".
		PointPriceLabel.text = fCashCount.ToString() + ".00";
		HowToLabel.text = HSingleton<HConfigMng>.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MESSAGE, 4);

		pCharacterNameLabel.text = HSingleton<DValueTableMng>.I.sCharacterInfoArray[nCharacterNum];

		// The same table name is used for the label and for the resource path
		// "Character/<name>Sprite". The instance is kept so OnDestroy can destroy it with the
		// popup.
		CharacterPrefabGame = HSingleton<HPrefabMng>.I.CreatePrefab("CharOffset", E_H_RESOURCELOAD.E_0_COMMON, "Character/" + HSingleton<DValueTableMng>.I.sCharacterInfoArray[nCharacterNum] + "Sprite", -1, 
																	string.Empty, string.Empty);
	}

	void Update()
	{
	}

	void OnDestroy()
	{
		Touch_Anim = null;

		HSingleton<HPrefabMng>.I.DestroyPrefab(CharacterPrefabGame);
	}

	void GemBuyBtnClick()
	{
		// Touch_Anim slots follow the buttons: 0 for the gem buy, 1 for the point buy, 2 for
		// closing in DestroyPrefab.
		Touch_Anim[0].Play("MButton_Click");

		// If the user has too few gems, only the charge-money popup opens and no request is sent.
		if(HSingleton<HMng>.I.UserTable.gem < nGemCount) {
			HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_3_StageSelectScene, "MChargeMoneyPopupPrefab", string.Empty, string.Empty);
		}
		else {
			// Guest mode sends just the character number and closes the popup at once. Logged-in
			// users send the user id and the intention-calculated id, and the popup stays open
			// until a success or fail handler runs.
			if(HSingleton<HMng>.I.bIsGuestMode) {
				HSingleton<HEtcMng>.I.dShopRequest.SendCharacterBuy(nCharacterNum.ToString());
				DestroyPrefab();
			}
			else {
				Debug.Log(nCharacterNum);
				HSingleton<HEtcMng>.I.ShopRequest.SendCharacterBuy(HSingleton<HMng>.I.UserTable.user.ToString(), HSingleton<HMng>.I.GetIntentionCalc(E_D_INTENTION_INFO.E_D_INTENTION_CHARACTER, nCharacterNum).ToString());
			}
		}
	}

	void PointBuyBtnClick()
	{
		Touch_Anim[1].Play("MButton_Click");

		// The success and fail logs read this value as their "character" field.
		HSingleton<HMng>.I.sLastBuyCharacter = HSingleton<HMng>.I.GetIntentionCalc(E_D_INTENTION_INFO.E_D_INTENTION_CHARACTER, nCharacterNum).ToString();
		
		// Currency entries for characters start at index 4 for character 1, so character 3 reads
		// index 6.
		HSingleton<YLoginMng>.I.SetMoney(HSingleton<HMng>.I.GetIntentionCalc(E_D_INTENTION_INFO.E_D_INTENTION_CHARACTER, nCharacterNum), 
										 HSingleton<DValueTableMng>.I.GetCurrencyInfo(4 + (nCharacterNum - 1)));
	}

	/// <summary>
	/// Closes the popup and logs code "3". The id sent is the Facebook id when the login method is
	/// Facebook, otherwise sMbId.
	/// </summary>
	void OnCharacterBuySuccess()
	{
		DestroyPrefab();
		
		Dictionary<string, string> dicData = new Dictionary<string, string>();
		string strSendID = (HSingleton<YLoginMng>.I.LoginMethod == LOGIN_METHOD.E_1_FACEBOOK) ? HSingleton<HMng>.I.sFbId : HSingleton<HMng>.I.sMbId;
		dicData.Add("user", HSingleton<HMng>.I.UserTable.user.ToString());
		dicData.Add("id", strSendID);
		dicData.Add("character", HSingleton<HMng>.I.sLastBuyCharacter);
		
		HSingleton<HEtcMng>.I.LogRequest.SendLog("3", "character buy", HSingleton<HMng>.I.UserTable.user.ToString(), strSendID, JsonWriter.Serialize(dicData));
	}
	
	/// <summary>
	/// Keeps the popup open, shows a "Purchase failed." message and logs code "4" with the same
	/// fields as the success log.
	/// </summary>
	void OnCharacterBuyFail()
	{
		HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab("PopupOffset", Vector3.zero, "Purchase failed.",
														  string.Empty, true, E_H_POPUPWINDOWTYPE.E_OK, "DCancelBtn", string.Empty);
		
		Dictionary<string, string> dicData2 = new Dictionary<string, string>();
		string strSendID2 = (HSingleton<YLoginMng>.I.LoginMethod == LOGIN_METHOD.E_1_FACEBOOK) ? HSingleton<HMng>.I.sFbId : HSingleton<HMng>.I.sMbId;
		dicData2.Add("user", HSingleton<HMng>.I.UserTable.user.ToString());
		dicData2.Add("id", strSendID2);
		dicData2.Add("character", HSingleton<HMng>.I.sLastBuyCharacter);
		
		HSingleton<HEtcMng>.I.LogRequest.SendLog("4", "character buy", HSingleton<HMng>.I.UserTable.user.ToString(), strSendID2, JsonWriter.Serialize(dicData2));
	}

	/// <summary>
	/// Finds the popup by its instantiated name "DCharacterBuyPopup(Clone)", so it depends on the
	/// prefab keeping that name when it is created.
	/// </summary>
	public void DestroyPrefab()
	{
		Touch_Anim[2].Play("MButton_Click");

		HSingleton<HPrefabMng>.I.DestroyPrefab("DCharacterBuyPopup(Clone)");
	}

	/// <summary>
	/// Cash-purchase counterpart of OnCharacterBuySuccess. It logs under "character buy cash" and
	/// adds HMng.sLastBuyCurrency as a "currency" field.
	/// </summary>
	void OnCharacterBuyCashSuccess()
	{
		DestroyPrefab();
		
		Dictionary<string, string> dicData = new Dictionary<string, string>();
		string strSendID = (HSingleton<YLoginMng>.I.LoginMethod == LOGIN_METHOD.E_1_FACEBOOK) ? HSingleton<HMng>.I.sFbId : HSingleton<HMng>.I.sMbId;
		dicData.Add("user", HSingleton<HMng>.I.UserTable.user.ToString());
		dicData.Add("id", strSendID);
		dicData.Add("character", HSingleton<HMng>.I.sLastBuyCharacter);
		dicData.Add("currency", HSingleton<HMng>.I.sLastBuyCurrency.ToString());
		
		HSingleton<HEtcMng>.I.LogRequest.SendLog("3", "character buy cash", HSingleton<HMng>.I.UserTable.user.ToString(), strSendID, JsonWriter.Serialize(dicData));
	}
	
	/// <summary>
	/// Cash-purchase counterpart of OnCharacterBuyFail, adding the same "currency" field to its
	/// code "4" log.
	/// </summary>
	void OnCharacterBuyCashFail()
	{
		HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab("PopupOffset", Vector3.zero, "Purchase failed.",
														  string.Empty, true, E_H_POPUPWINDOWTYPE.E_OK, "DCancelBtn", string.Empty);
		
		Dictionary<string, string> dicData2 = new Dictionary<string, string>();
		string strSendID2 = (HSingleton<YLoginMng>.I.LoginMethod == LOGIN_METHOD.E_1_FACEBOOK) ? HSingleton<HMng>.I.sFbId : HSingleton<HMng>.I.sMbId;
		dicData2.Add("user", HSingleton<HMng>.I.UserTable.user.ToString());
		dicData2.Add("id", strSendID2);
		dicData2.Add("character", HSingleton<HMng>.I.sLastBuyCharacter);
		dicData2.Add("currency", HSingleton<HMng>.I.sLastBuyCurrency.ToString());
		
		HSingleton<HEtcMng>.I.LogRequest.SendLog("4", "character buy cash", HSingleton<HMng>.I.UserTable.user.ToString(), strSendID2, JsonWriter.Serialize(dicData2));
	}
}
