/*
 * Shows a stage lock popup that displays the player's mission trophy count from the achievement
 * data. The unlock button plays a click animation and starts a purchase with 802 and currency
 * index 2. A successful purchase closes the popup and logs event "3" with stage "65". A failed one
 * only logs event "4" and leaves the popup open.
 */
using UnityEngine;
using System.Collections.Generic;

public class D66StageLockPrefab : MonoBehaviour 
{
	public UILabel			MissionTrophyCountLabel;
	public Animation		TouchAni			= null;
	
	void Start()
	{
		// The mission count is read once at start; later changes do not update the label.
		MissionTrophyCountLabel.text	= HSingleton<HMng>.I.UserTable.AchieveData.mission.ToString();
	}
	
	void Update()
	{
	}
	
	//돌아가기
	void ExitBtnClick()
	{
		HSingleton<HPrefabMng>.I.DestroyPrefab(this.gameObject);
	}
	
	void UnlockPaymentFunc()
	{
		TouchAni.Play("MButton_Click");
		// Payment result arrives later through the success or fail callback below.
		HSingleton<YLoginMng>.I.SetMoney(802, HSingleton<DValueTableMng>.I.GetCurrencyInfo(2));
	}

	void OnStageLockBuyCashSuccess()
	{
		ExitBtnClick();

		//로그
		Dictionary<string, string> tJson = new Dictionary<string, string>();
		// Facebook logins log the Facebook id; any other method logs sMbId.
		string login_id = (HSingleton<YLoginMng>.I.LoginMethod == LOGIN_METHOD.E_1_FACEBOOK) ? HSingleton<HMng>.I.sFbId : HSingleton<HMng>.I.sMbId;
		tJson.Add("user", HSingleton<HMng>.I.UserTable.user.ToString());
		tJson.Add("id", login_id); //페북은 페북 id로 로그 전송
		tJson.Add("stage", "65");
		tJson.Add("currency", HSingleton<HMng>.I.sLastBuyCurrency);
		HSingleton<HEtcMng>.I.LogRequest.SendLog("3", "stagelock buy", HSingleton<HMng>.I.UserTable.user.ToString(), login_id, JsonFx.Json.JsonWriter.Serialize(tJson));
	}

	/// <summary>
	/// Only logs; the popup stays open so the purchase can be tried again.
	/// </summary>
	void OnStageLockBuyCashFail()
	{
		//로그
		Dictionary<string, string> tJson = new Dictionary<string, string>();
		string login_id = (HSingleton<YLoginMng>.I.LoginMethod == LOGIN_METHOD.E_1_FACEBOOK) ? HSingleton<HMng>.I.sFbId : HSingleton<HMng>.I.sMbId;
		tJson.Add("user", HSingleton<HMng>.I.UserTable.user.ToString());
		tJson.Add("id", login_id); //페북은 페북 id로 로그 전송
		tJson.Add("stage", "65");
		tJson.Add("currency", HSingleton<HMng>.I.sLastBuyCurrency);
		HSingleton<HEtcMng>.I.LogRequest.SendLog("4", "stagelock buy", HSingleton<HMng>.I.UserTable.user.ToString(), login_id, JsonFx.Json.JsonWriter.Serialize(tJson));
	}
}
