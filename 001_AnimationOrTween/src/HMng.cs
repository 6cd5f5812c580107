/*
 * Keeps one scene-surviving instance that holds the player's state: the user table, stage results
 * keyed by stage number, mail, attendance, friend and ranking data. Start keeps the object across
 * scene loads, turns off multitouch, looks up the current Android activity and a plugin class, and
 * asks the plugin for a push registration and a device ID, which AndriodRegistrationID and
 * DevicdID store for GetPushID and GetDeviceId. Each frame, Update checks the heart timer from
 * GetLeftTime and sends one heart update, then blocks resending until a 60-second Invoke or a fail
 * or error handler clears the flag.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using JsonFx.Json;

/// <summary>
/// One mail entry held by value in MailInfoList; note that the constructor parameter _tMaildutTime
/// is what fills tMaildueTime.
/// </summary>
public struct stMailInfo
{
    public int nMailIndex;
    public int nMailItemNum;
    public string sMailTitle;
    public string sMailMsg;
    public DateTime tMailTime;
    public DateTime tMaildueTime;
    public stMailInfo(int _nMailIndex, int _nMailItemNum, string _sMailTitle, string _sMailMsg, DateTime _tMailTime, DateTime _tMaildutTime)
    {
        nMailIndex = _nMailIndex;
        nMailItemNum = _nMailItemNum;
        sMailMsg = _sMailMsg;
        tMailTime = _tMailTime;
        tMaildueTime = _tMaildutTime;
        sMailTitle = _sMailTitle;
    }
}
/// <summary>
/// Pairs a product number with a count; entries live by value in DontSaleInfoDic under a string
/// key.
/// </summary>
public struct stDontSaleInfo
{
    public int nItemProductNum;
    public int nItemCount;
    public stDontSaleInfo(int _nItemProductNum, int _nItemCount)
    {
        nItemProductNum = _nItemProductNum;
        nItemCount = _nItemCount;
    }
}

public class HMng : HSingleton<HMng> 
{
    public int nPlayingStage;
    public bool[] bSkillUnlock;
    public bool[] bChapterUnLockState;

    /// <summary>
    /// Four ownership flags, all false until set elsewhere.
    /// </summary>
    public bool[] bHaveChar = { false, false, false, false };

    public bool bIsRestart;

    public string sVersionName = "1.00";
    private int nMaxStarCount = 5;
    /// <summary>
    /// A Time.time reference point: GetLeftTime subtracts it from Time.time, and Update skips the
    /// heart check while it is exactly 0.
    /// </summary>
    public float fStarCoolTime = 0f;

    public TowerCommon.PTypes_User UserTable = null;
	public List<TowerCommon.PInfoStage> InfoStageDataList = new List<TowerCommon.PInfoStage>();
    public Dictionary<int, TowerCommon.PStage> StageDataDic = new Dictionary<int, TowerCommon.PStage>();

    public string sFbId;
    public string sMbId;
    public string sFriendId;

    //* 메일, 친구초대 정보
    public stMailInfo LogMailInfo;

    // Ranking
    public List<stRankingInfo> WorldRankingInfoList = new List<stRankingInfo>();
    public stMyRankingInfoInWorld MyWorldRankingInfo = new stMyRankingInfoInWorld();
    public bool bTempAskRankingFirstTimeFromFB = true;
    public bool bTempAskRankingFirstTimeFromServer = true;

    /// <summary>
    /// Static Android handles filled in Start; PandariaAJ and AJObject both hold the current
    /// activity.
    /// </summary>
    public static AndroidJavaObject PandariaAJ = null;
    public static AndroidJavaClass AJClass = null;
	public static AndroidJavaObject AJObject = null;
	public static AndroidJavaClass Pandaria = null;

	public bool bIsGuestMode = false;
    public string sStoreUrl = string.Empty;

    public bool bIsLockPopup = false;

    public string sLastBuyCharacter = string.Empty;
    public string sLastBuyCurrency = string.Empty;
    public string sLastBuySkill = string.Empty;

    public bool bIsDailyCheck = false;
    public int nDailyCheckCount = 0;
	/// <summary>
	/// SortedList keeps mails ordered by their int key, and Add throws on a repeated key.
	/// </summary>
	public SortedList<int, stMailInfo> MailInfoList = new SortedList<int,stMailInfo>();
    public Dictionary<string, stDontSaleInfo> DontSaleInfoDic = new Dictionary<string,stDontSaleInfo>();
    public SortedList<int, int> AttendanceInfoList = new SortedList<int, int>();

    public List<InvitingReqestItem> FriendInviteInfoList = new List<InvitingReqestItem>();
    /// <summary>
    /// Friends grouped by stage number, rebuilt from UserTable.FriendData by RebuildingFriendInfo.
    /// </summary>
    public Dictionary<int, List< TowerCommon.PFriend>> FriendInfoDic = new Dictionary<int, List<TowerCommon.PFriend>>();
    
    /// <summary>
    /// Both IDs stay empty until the plugin reports them; the getters below swap in fixed
    /// placeholder strings if still empty.
    /// </summary>
    private string sDeviceId = String.Empty;
    private string sPushID = String.Empty;
    /// <summary>
    /// GetLeftTime reads this at heart + 1, so with hearts 0 to 4 it uses indexes 1 to 5.
    /// </summary>
    public int[] HeartTime = { 2400, 1500, 900, 480, 180 , 0 };

    /// <summary>
    /// Set when a heart update is sent so Update does not send another every frame while the timer
    /// stays at or below zero.
    /// </summary>
    private bool bIsRequestHeart = false;

    protected HMng() {}

    /// <summary>
    /// The first instance registers itself; any later copy destroys its whole GameObject, so only
    /// one survives scene loads.
    /// </summary>
    private void Awake()
    {
        if (m_Instance == null)
        {
            m_Instance = this;
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Invalid base64 throws FormatException; for example "aGk=" decodes to "hi".
    /// </summary>
    public string DecodeBase64(string paramString)
    {
        return (Encoding.UTF8.GetString(Convert.FromBase64String(paramString)));
    }

    private void Start()
    {
        DontDestroyOnLoad(this);

        Input.multiTouchEnabled = false;

        AJClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        // AJObject must be set before StartServiceInUnity and OnApplicationPause, which pass it to
        // the plugin.
        AJObject = AJClass.GetStatic<AndroidJavaObject>("currentActivity");

        Pandaria = new AndroidJavaClass("com.HOMI.pandaria.TD_PuginAct");
        PandariaAJ = AJClass.GetStatic<AndroidJavaObject>("currentActivity");

        Debug.Log(AJClass + " : " + AJObject + " : " + Pandaria + " : " + PandariaAJ);
        StartServiceInUnity();
    }

    private void Update()
    {
        if (UserTable != null)
        {
            if (!UserTable.heartinfinite)
            {
                if (fStarCoolTime != 0f)
                {
                    long leftTime = GetLeftTime();
                    // Example: GetLeftTime returns -3 with no request pending, so the update is
                    // sent; guest mode uses dUserRequest, which takes no user id.
                    if (leftTime <= 0 && !bIsRequestHeart)
                    {
                        if (HSingleton<HMng>.I.bIsGuestMode)
                            HSingleton<HEtcMng>.I.dUserRequest.SendHeartUpdate();
                        else
                            HSingleton<HEtcMng>.I.UserRequest.SendHeartUpdate(UserTable.user.ToString());
                        bIsRequestHeart = true;
                        // Clears the flag by name after 60 seconds so the request can be retried
                        // if no reply arrives.
                        Invoke("ReleaseRequestHeart", 60f);
                    }
                }
            }
            else
            {
                DateTime now = DateTime.Now;
                if (now > HSingleton<HMng>.I.UserTable.heartinfinitetime)
                {
                }
            }
        }
    }

    private void ReleaseRequestHeart()
    {
        bIsRequestHeart = false;
    }

    /// <summary>
    /// Only on resume (pauseStatus false) it asks the plugin, on the Android UI thread, to hide the
    /// soft keys for the activity.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus == false)
        {
            if (AJObject != null)
                AJObject.Call("runOnUiThread", new AndroidJavaRunnable(() =>
                {
                    HMng.Pandaria.CallStatic("HideSoftKey", HMng.AJObject);
                }));
        }
    }

    /// <summary>
    /// Needs UserTable set. Example: heart 2, hearttime 1000, HeartTime[3] 480 gives 520; if 100
    /// seconds have passed since fStarCoolTime, it returns 420. Five or more hearts return 4000,
    /// which is positive, so Update sends nothing.
    /// </summary>
    public long GetLeftTime()
    {
        if (UserTable.heart < 5)
        {
            long leftTime = UserTable.hearttime - HeartTime[UserTable.heart + 1];
            if (leftTime - (long)(Time.time - fStarCoolTime) == 0)
                return 0;
            return leftTime - (long)(Time.time - fStarCoolTime);
        }
        else
            return 4000;
    }

    private void OnHeartUpdateSuccess()
    {
    }

    /// <summary>
    /// Clearing the flag lets the next Update retry at once instead of waiting for the pending
    /// Invoke.
    /// </summary>
    private void OnHeartUpdateFail()
    {
        bIsRequestHeart = false;
    }

    private void OnHeartUpdateError()
    {
        bIsRequestHeart = false;
    }

    void OnDestroy()
    {
    }

    /// <summary>
    /// Packs a key and a value as key * 100 + value: key 3 with value 7 gives 307, which
    /// GetIntentionKeyCalc and GetIntentionIndexCalc split back into 3 and 7; this round trip only
    /// holds for values 0 to 99.
    /// </summary>
    public int GetIntentionCalc(int eIntention, int nIntentionValue)
    {
        int nIndex = HSingleton<DValueTableMng>.I.GetIntentionInfo(eIntention);

        nIndex = nIndex * 100;

        nIndex += nIntentionValue;

        return nIndex;
    }

    public int GetIntentionKeyCalc(int nIntention)
    {
        int nKey = nIntention / 100;
        return nKey;
    }

    public int GetIntentionIndexCalc(int nIntention)
    {
        int nKeyIndex = nIntention % 100;
        return nKeyIndex;
    }

    /// <summary>
    /// Returns the first of seven themes whose open-stage value is at least nStageNum, or -1 when
    /// the stage is past totalstage or above all seven values.
    /// </summary>
    public int GetThemeNum(int nStageNum)
    {
        if (nStageNum > UserTable.AchieveData.totalstage)
            return -1;

        for (int i = 0; i < 7; i++)
        {
            if (HSingleton<DValueTableMng>.I.GetStageInfo(E_D_STAGE_INFO.E_D_THEMA_1_OPEN_STAGE + i) >= nStageNum)
                return i;
        }
        return -1;
    }

    /// <summary>
    /// Returns null when the stage is past totalstage or has no entry in StageDataDic.
    /// </summary>
    public int[] GetStageAchieveData(int nStageNum)
    {
        if (nStageNum > UserTable.AchieveData.totalstage)
            return null;

        int nThemeNum = GetThemeNum(nStageNum) - 1;
        int nStageNumThema = nStageNum - HSingleton<DValueTableMng>.I.GetStageInfo(E_D_STAGE_INFO.E_D_THEMA_1_OPEN_STAGE + nThemeNum);

		if (HSingleton<HMng>.I.StageDataDic.ContainsKey (nStageNum)) {
			// Layout: [0] rank, [1] to [3] missions one to three, [4] objectdestroy.
			int[] nStageAchiveNum = new int[5];
			nStageAchiveNum [0] = HSingleton<HMng>.I.StageDataDic [nStageNum].rank;
			nStageAchiveNum [1] = HSingleton<HMng>.I.StageDataDic [nStageNum].mission1;
			nStageAchiveNum [2] = HSingleton<HMng>.I.StageDataDic [nStageNum].mission2;
			nStageAchiveNum [3] = HSingleton<HMng>.I.StageDataDic [nStageNum].mission3;
			nStageAchiveNum [4] = HSingleton<HMng>.I.StageDataDic [nStageNum].objectdestroy;
			return nStageAchiveNum;
		}
        
        return null;
    }

    /// <summary>
    /// Shows message 1 with a button that leads to the login scene, then logs type "6" "overlap"
    /// with user, id and device ID as JSON; UserTable must be set.
    /// </summary>
    private void OnOverlapAccess()
    {
        HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab( "PopupOffset", "DGotoLoginSceneBtn",
                                                            Vector3.zero,
                                                            HSingleton<HConfigMng>.I.GetMultiLanguageText( E_H_MULTILANGUAGE_KIND.E_MESSAGE, 1 ), 
                                                            string.Empty, 
                                                            true, 
                                                            E_H_POPUPWINDOWTYPE.E_OK);
        Dictionary<string, string> dicString = new Dictionary<string, string>();
        dicString.Add("user", HSingleton<HMng>.I.UserTable.user.ToString());
        dicString.Add("id", HSingleton<HMng>.I.sFbId);
        dicString.Add("deviceid", HSingleton<HMng>.I.GetDeviceId());
        HSingleton<HEtcMng>.I.LogRequest.SendLog("6", "overlap", HSingleton<HMng>.I.UserTable.user.ToString(), HSingleton<HMng>.I.sFbId, JsonWriter.Serialize(dicString));
    }

    /// <summary>
    /// Once the placeholder is stored it stays until DevicdID overwrites it.
    /// </summary>
    public string GetDeviceId()
    {
        if (sDeviceId == String.Empty)
        {
            sDeviceId = "editordeviceid";
        }

        return sDeviceId;
    }

    public string GetPushID()
    {
        if (sPushID == String.Empty)
        {
            sPushID = "editorpushid";
        }

        return sPushID;
    }

	/// <summary>
	/// Asks the plugin to register for push and to read the device ID; both calls are skipped when
	/// the plugin class is null.
	/// </summary>
	private void StartServiceInUnity()
	{
		if( Pandaria != null )
		{
            Debug.Log("1111111111111111111111");
            HMng.Pandaria.CallStatic ("gcmRegistrar", AJObject);
            Debug.Log("22222222222222222222222");
            HMng.Pandaria.CallStatic ("DeviceIDPhoneNum", AJObject);
            Debug.Log("3333333333333333333333");
        }
        else
        {
            return;
        }
	}


    /// <summary>
    /// Only logs, so sPushID stays empty and GetPushID falls back to its placeholder.
    /// </summary>
    public void GetRegistrationIDFail()
    {
        Debug.Log("GetRegistrationIDFail() Call");
    }

    public void AndriodRegistrationID(string sPushId)
    {
        sPushID = sPushId;
        Debug.Log("sPushID : " + sPushID);
    }

    public void DevicdID(string sDeviceid)
    {
        sDeviceId = sDeviceid;
        Debug.Log("sDeviceId : " + sDeviceId);
    }

    /// <summary>
    /// Clears the groups first, then adds each friend to the list for its stage, keeping the order
    /// of FriendData.
    /// </summary>
    public void RebuildingFriendInfo()
    {
        FriendInfoDic.Clear();
        for (int i = 0; i < UserTable.FriendData.Count; i++)
        {
            if (FriendInfoDic.ContainsKey(UserTable.FriendData[i].stage) == false)
            {
                FriendInfoDic.Add(UserTable.FriendData[i].stage, new List<TowerCommon.PFriend>());
            }

            FriendInfoDic[UserTable.FriendData[i].stage].Add(UserTable.FriendData[i]);
        }
    }

    /// <summary>
    /// Shows message 9 in an OK popup whose button name is DGotoLoginSceneBtn.
    /// </summary>
    private void HackingDectedMessage()
    {
        Debug.Log("HackingDectedMessage");
        HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab("PopupOffset", Vector3.zero,
                        HSingleton<HConfigMng>.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MESSAGE, 9),
                        string.Empty,
                        true, E_H_POPUPWINDOWTYPE.E_OK, "DGotoLoginSceneBtn", "");
    }
}
