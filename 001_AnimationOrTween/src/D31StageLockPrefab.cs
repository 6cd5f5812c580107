/*
 * Shows a time-limited lock popup for stage 31, with the countdown measured from a timestamp kept
 * under "Stage31Lock" in shared preferences. On first opening the timestamp is written, and Start
 * compares it with the current time. Once two or more hours (or a day) have passed, Start sends a
 * stage-lock request: the guest request in guest mode, otherwise the account request with user id
 * and "31". Before then, Start shows the child objects. Update redraws the countdown label every
 * frame and repeats the same request check. The purchase button starts a payment, and the success
 * and fail callbacks log the outcome.
 */
using UnityEngine;
using System.Collections.Generic;

public class D31StageLockPrefab : MonoBehaviour {

	public UILabel			pCommentLabel;

	int						nTime;
	/// <summary>
	/// Elapsed time since the stored stamp; Start sets it once and Update recomputes it every
	/// frame.
	/// </summary>
	System.TimeSpan			ts;

	//해당 스테이지의 잠금이 풀려있는 경우에만 내부 객체를 띄우도록 한다
	public GameObject[]		ChildGame	= null;

	/// <summary>
	/// TouchAni1 plays the click animation when exiting, TouchAni2 when the unlock purchase button
	/// is pressed.
	/// </summary>
	public Animation		TouchAni1	= null;
	public Animation		TouchAni2	= null;

	string					sLCommentString = "Remained open up to a stage ";

	// Use this for initialization
	void Start () 
	{
		//처음실행시에 만들어준다
		if(HSingleton<DSharePrefMng>.I.GetStringData( "Stage31Lock" ) == string.Empty)
		{
			// The stamp is written only while the key is empty, so the countdown starts at the
			// first opening and carries over to later visits. It is written with DateTime.ToString
			// and read with DateTime.Parse, both using the current culture.
			HSingleton<DSharePrefMng>.I.SaveData( "Stage31Lock", System.DateTime.Now.ToString() );
		}

		System.DateTime tTimeSave = System.DateTime.Parse( HSingleton<DSharePrefMng>.I.GetStringData( "Stage31Lock" ) );
		ts = System.DateTime.Now.Subtract( tTimeSave );

		// ts.Hours is only the hours part (0–23), so 1 - ts.Hours < 0 means two or more hours. The
		// Days test covers elapsed times of a day or more, where the hours part starts again from
		// small values.
		if( 1 - ts.Hours < 0 || ts.Days >= 1 )
		{
			if( HSingleton<HMng>.I.bIsGuestMode == true )
				HSingleton<HEtcMng>.I.dUserRequest.SendStageLock();
			else
				HSingleton<HEtcMng>.I.UserRequest.SendStageLock(HSingleton<HMng>.I.UserTable.user.ToString(), "31");
		}
		else
		{
			// ChildGame defaults to null, so it must be assigned in the inspector before this loop
			// runs.
			for( int intLoop = 0; intLoop < ChildGame.Length ; intLoop++ )
			{
				ChildGame[intLoop].SetActive( true );
			}
		}
	}

	// Update is called once per frame
	void Update () 
	{
		ts				= System.DateTime.Now.Subtract( System.DateTime.Parse( HSingleton<DSharePrefMng>.I.GetStringData( "Stage31Lock" ) ) );
		// Counts down from 01 : 59 : 60. For example, 0 h 10 min 5 s elapsed shows 01 : 49 : 55.
		pCommentLabel.text		= (1 - ts.Hours).ToString("00") + " : " + (59 - ts.Minutes).ToString("00") + " : " + (60 - ts.Seconds).ToString("00");

		// Minutes and Seconds are always 0–59, so the last two tests always hold. The request is
		// therefore sent on every frame while the hours part is 2 or more.
		if( 1 - ts.Hours < 0 && ts.Minutes - 60 <= 0 && ts.Seconds - 60 <= 0 )
		{
			if( HSingleton<HMng>.I.bIsGuestMode == true )
				HSingleton<HEtcMng>.I.dUserRequest.SendStageLock();
			else
				HSingleton<HEtcMng>.I.UserRequest.SendStageLock(HSingleton<HMng>.I.UserTable.user.ToString(), "31");
		}
	}
	//돌아가기
	void ExitBtnClick()
	{
		TouchAni1.Play("MButton_Click");
		HSingleton<HPrefabMng>.I.DestroyPrefab(this.gameObject);
	}

	/// <summary>
	/// Callback for a successful lock request; it closes the popup the same way the exit button
	/// does.
	/// </summary>
	void OnStageLockSuccess()
	{
		ExitBtnClick();
	}

	void UnlockPaymentFunc()
	{
		TouchAni2.Play("MButton_Click");
		// Starts a purchase. The first argument and the currency index differ per lock popup: 800
		// with index 0 here.
		HSingleton<YLoginMng>.I.SetMoney(800, HSingleton<DValueTableMng>.I.GetCurrencyInfo(0));
	}

	void OnStageLockBuyCashSuccess()
	{
		ExitBtnClick();

		//로그
		Dictionary<string, string> tJson = new Dictionary<string, string>();
		// Facebook logins log the Facebook id; every other login method logs sMbId.
		string login_id = (HSingleton<YLoginMng>.I.LoginMethod == LOGIN_METHOD.E_1_FACEBOOK) ? HSingleton<HMng>.I.sFbId : HSingleton<HMng>.I.sMbId;
		tJson.Add("user", HSingleton<HMng>.I.UserTable.user.ToString());
		tJson.Add("id", login_id); //페북은 페북 id로 로그 전송
		tJson.Add("stage", "30");
		tJson.Add("currency", HSingleton<HMng>.I.sLastBuyCurrency);
		// Event code "3" marks a successful purchase. The fail handler below sends the same fields
		// under "4" and leaves the popup open.
		HSingleton<HEtcMng>.I.LogRequest.SendLog("3", "stagelock buy", HSingleton<HMng>.I.UserTable.user.ToString(), login_id, JsonFx.Json.JsonWriter.Serialize(tJson));
	}

	void OnStageLockBuyCashFail()
	{
		//로그
		Dictionary<string, string> tJson = new Dictionary<string, string>();
		string login_id = (HSingleton<YLoginMng>.I.LoginMethod == LOGIN_METHOD.E_1_FACEBOOK) ? HSingleton<HMng>.I.sFbId : HSingleton<HMng>.I.sMbId;
		tJson.Add("user", HSingleton<HMng>.I.UserTable.user.ToString());
		tJson.Add("id", login_id); //페북은 페북 id로 로그 전송
		tJson.Add("stage", "30");
		tJson.Add("currency", HSingleton<HMng>.I.sLastBuyCurrency);
		HSingleton<HEtcMng>.I.LogRequest.SendLog("4", "stagelock buy", HSingleton<HMng>.I.UserTable.user.ToString(), login_id, JsonFx.Json.JsonWriter.Serialize(tJson));
	}
}
