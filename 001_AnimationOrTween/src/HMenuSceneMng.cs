/*
 * Runs the stage-select scene: it registers the scene states, enters HMenuScene and keeps a
 * rotating shop promotion. The promotion index and its start time are saved under "PromotionNum"
 * and "PromotionTime". SetPromotion draws a new unlocked index and saves it, GetPromotion reloads
 * both and parses that promotion's duration, and Update compares elapsed time against it each
 * frame to re-roll. Start also sets which skill promotions are unlocked, shows a pending stage
 * lock popup and starts the first-ranking check. Purchase callbacks log the result and re-roll on
 * success.
 */
using System.Collections.Generic;
using System;
using System.Collections;
using System.Security.Cryptography;
using UnityEngine;
using TowerCommon;
using JsonFx.Json;

public class HMenuSceneMng : HSingletonScene<HMenuSceneMng>
{
    public bool bClickObject = false;
    public bool bActive = true;
    public bool bLerpChk = false;
    public const int MAX_PROMOTION = 8;
    public int nChargeState;// 0 -> 코인, 1 -> 젬
    public int nPromotionValue;

    public string[] sPromotionItemSprite;
    public string[] sPromotionPCS;
    public string[] sPromotionPay;
    public string[] sPromotionBasicPay;
    public string[] sPromotionItem;
    public string[] sPromotionTime;

    /// <summary>
    /// These parallel arrays share one index per promotion and hold nine entries each.
    /// </summary>
    string[] sBasePromotionItemSprite = { "PPItemSetSprite", "PPHeartSprite", "PP10LifeSprite", "PPItem1Sprite", "PPItem2Sprite", "PPItem3Sprite", "PPItem4Sprite", "PPItem5Sprite", "PPGemSprite" };
    string[] sBasePromotionPCS = { "Thunder x 1\nHeal x 2, Haste x 5\nFreeze x 3, Slow x 3", "1 Week", "15 Pcs", "12Pcs", "12 Pcs", "30Pcs", "18 Pcs", "18 Pcs", "300 Pcs" };
    string[] sBasePromotionPay = { "1.00", "2.00", "1.00", "1.00", "1.00", "1.00", "1.00", "1.00", "1.00" };
    string[] sBasePromotionBasicPay = { "2.00", "3.00", "2.00", "2.00", "2.00", "2.00", "2.00", "2.00", "2.00" };
    string[] sBasePromotionItem = { "SPTGoldPSprite", "HPOneWeekSprite", "HPLifeSprite", "CPItemText1Sprite", "CPItemText2Sprite", "CPItemText3Sprite", "CPItemText4Sprite", "CPItemText5Sprite", "Gem Pack" };
    string[] sBasePromotionTime = { "24:00:00", "01:00:00", "01:00:00", "01:00:00", "01:00:00", "01:00:00", "01:00:00", "01:00:00", "24:00:00" };

    /// <summary>
    /// Indices 1, 2 and 8 start open and Start never changes them; Start recomputes 0 and 3 to 7
    /// from the skill unlock stages.
    /// </summary>
    bool[] bIsPromotionOpen = { false, true, true, false, false, false, false, false, true };

    public int nPromotionHour;
    public int nPromotionMinute;
    public int nPromotionSecond;
    public TimeSpan ts;
    private DateTime CountDownStartTime;
    public AudioSource SoundBGMSource;

    protected HMenuSceneMng()
    {
        bActive = true;
    }

    void Awake()
    {
        HSingleton<HPrefabMng>.I.DestroyPrefabs();
        cSceneList = new Dictionary<string, HState>();
        // Scenes are keyed by a name derived from each entry, so a duplicate name makes
        // Dictionary.Add throw.
        for (int i = 0; i < SceneList.Count; i++)
            cSceneList.Add(GetClassName(SceneList[i].ToString()), SceneList[i]);

        // These assignments share the arrays instead of copying them, so writing through a public
        // array changes the base array too.
        sPromotionItemSprite = sBasePromotionItemSprite;
        sPromotionPCS = sBasePromotionPCS;
        sPromotionPay = sBasePromotionPay;
        sPromotionBasicPay = sBasePromotionBasicPay;
        sPromotionItem = sBasePromotionItem;
        sPromotionTime = sBasePromotionTime;
    }
    
    void Start()
    {
        ChangeScene("HMenuScene");
        
        // Entries 0 and 3 both open at the first skill unlock stage.
        bIsPromotionOpen[0] = HSingleton<HMng>.I.UserTable.stage >= HSingleton<DValueTableMng>.I.GetStageInfo(E_D_STAGE_INFO.E_D_SKILL1_UNLOCK_STAGE);
        bIsPromotionOpen[3] = HSingleton<HMng>.I.UserTable.stage >= HSingleton<DValueTableMng>.I.GetStageInfo(E_D_STAGE_INFO.E_D_SKILL1_UNLOCK_STAGE);
        bIsPromotionOpen[4] = HSingleton<HMng>.I.UserTable.stage >= HSingleton<DValueTableMng>.I.GetStageInfo(E_D_STAGE_INFO.E_D_SKILL2_UNLOCK_STAGE);
        bIsPromotionOpen[5] = HSingleton<HMng>.I.UserTable.stage >= HSingleton<DValueTableMng>.I.GetStageInfo(E_D_STAGE_INFO.E_D_SKILL3_UNLOCK_STAGE);
        bIsPromotionOpen[6] = HSingleton<HMng>.I.UserTable.stage >= HSingleton<DValueTableMng>.I.GetStageInfo(E_D_STAGE_INFO.E_D_SKILL4_UNLOCK_STAGE);
        bIsPromotionOpen[7] = HSingleton<HMng>.I.UserTable.stage >= HSingleton<DValueTableMng>.I.GetStageInfo(E_D_STAGE_INFO.E_D_SKILL5_UNLOCK_STAGE);

        // 프로모션 설정
        if (HSingleton<DSharePrefMng>.I.GetStringData("PromotionTime") == string.Empty)
            SetPromotion();
        else
            GetPromotion();

        // 잠긴 팝업이 있으면 잠긴 팝업 출력
        if (HSingleton<HMng>.I.bIsLockPopup)
        {
            int nLockPopupValue = 0;
            // Only stages 30, 50, 65 and 80 map to lock popups 0 to 3, and any other stage falls
            // back to 0; e.g. stage 65 loads "Lock/DStageLockPrefab2".
            if (HSingleton<HMng>.I.nPlayingStage == 30)
                nLockPopupValue = 0;
            else if (HSingleton<HMng>.I.nPlayingStage == 50)
                nLockPopupValue = 1;
            else if (HSingleton<HMng>.I.nPlayingStage == 65)
                nLockPopupValue = 2;
            else if (HSingleton<HMng>.I.nPlayingStage == 80)
                nLockPopupValue = 3;

            HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_3_StageSelectScene, "Lock/DStageLockPrefab" + nLockPopupValue, string.Empty, string.Empty);
        }

        StartCoroutine(waitFirstRanking());
    }

    IEnumerator waitFirstRanking()
    {
        // A zero wait still defers the check to a later frame.
        yield return new WaitForSeconds(0.0f);

        // Both HMng flags are set before the switch, so this runs at most once while those flags
        // stay set; only Facebook logins get a popup.
        if (HSingleton<HMng>.I.bTempAskRankingFirstTimeFromFB == false && HSingleton<HMng>.I.bTempAskRankingFirstTimeFromServer == false)
        {
            HSingleton<HMng>.I.bTempAskRankingFirstTimeFromFB = true;
            HSingleton<HMng>.I.bTempAskRankingFirstTimeFromServer = true;

            Debug.Log("빠르다2");
            switch (HSingleton<YLoginMng>.I.LoginMethod)
            {
                case LOGIN_METHOD.E_0_NONE:
                    Debug.Log("E_O_NONE로 들어온다");
                    break;
                case LOGIN_METHOD.E_1_FACEBOOK:
                    HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_3_StageSelectScene, "MPrisePopupPrefab", string.Empty, string.Empty);
                    break;
                case LOGIN_METHOD.E_2_GUEST:
                    break;
            }
        }

    }

    void Update()
    {
        // 프로모션 시간 계산
        ts = DateTime.Now.Subtract(CountDownStartTime);
        // ts measures from CountDownStartTime, which Start set through SetPromotion or
        // GetPromotion. When any clause holds, a new promotion is drawn, and that also resets the
        // start time to now.
        if ((nPromotionHour - ts.Hours <= 0 && 60 - nPromotionMinute - ts.Minutes <= 0 && 60 - nPromotionMinute - ts.Seconds <= 0) ||
            (nPromotionHour != 0 && nPromotionHour - ts.Hours <= 0) || (nPromotionHour == 0 && nPromotionHour - ts.Hours <= 0))
        {
            SetPromotion();
        }
        // ChangePromotion lets other code request a re-roll, which is handled and cleared on the
        // next frame.
        if (ChangePromotion == true)
        {
            SetPromotion();
            ChangePromotion = false;
        }
        base.Update();
    }

    public bool ChangePromotion = false;

    // 프모모션 설정
    void SetPromotion()
    {
        // 프로모션 설정 해금된 것만 선택
        do
        {
            // The integer Random.Range excludes MAX_PROMOTION, so indices 0 to 7 are drawn, and
            // the loop repeats until an open one comes up; indices 1 and 2 are always open, so it
            // ends.
            nPromotionValue = UnityEngine.Random.Range(0, MAX_PROMOTION);
        } while (bIsPromotionOpen[nPromotionValue] == false);

        // Saving before GetPromotion lets it reload the values just chosen.
        HSingleton<DSharePrefMng>.I.SaveData("PromotionTime", DateTime.Now.ToString());
        HSingleton<DSharePrefMng>.I.SaveData("PromotionNum", nPromotionValue.ToString());

        GetPromotion();
    }

    public string GetPromotionTime()
    {
        // Counts down from the promotion's hours; e.g. hour 1 with 0:10:05 elapsed gives "00 : 49
        // : 54".
        return (nPromotionHour - 1 - ts.Hours).ToString("00") + " : " + (59 - ts.Minutes).ToString("00") + " : " + (59 - ts.Seconds).ToString("00");
    }

    // 프로모션 갯수
    void GetPromotion()
    {
        // Start calls this only when a time was saved; otherwise SetPromotion saves one first.
        CountDownStartTime = DateTime.Parse(HSingleton<DSharePrefMng>.I.GetStringData("PromotionTime"));
        nPromotionValue = HSingleton<DSharePrefMng>.I.GetIntData("PromotionNum");

        // 프로모션 설정 해금된 것만 선택
        if (bIsPromotionOpen[nPromotionValue] == false)
        {
            // A saved index that is no longer open is replaced, and SetPromotion calls back here
            // with an open one, so the recursion stops after one round.
            SetPromotion();
            return;
        }

        ts = DateTime.Now.Subtract(CountDownStartTime);

        // Durations are "HH:MM:SS"; e.g. "01:00:00" gives 1 hour, 0 minutes and 0 seconds.
        string[] sArray = sPromotionTime[nPromotionValue].Split(':');
        nPromotionHour = int.Parse(sArray[0]);
        nPromotionMinute = int.Parse(sArray[1]);
        nPromotionSecond = int.Parse(sArray[2]);

    }

    public void OnPromotionSuccess()
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        string id = HSingleton<YLoginMng>.I.LoginMethod == LOGIN_METHOD.E_1_FACEBOOK ? HSingleton<HMng>.I.sFbId : HSingleton<HMng>.I.sMbId;
        dic.Add("user", HSingleton<HMng>.I.UserTable.user.ToString());
        dic.Add("id", id);
        // The logged promotion value comes from the currency table at 13 plus the promotion index.
        dic.Add("promotion", HSingleton<DValueTableMng>.I.GetCurrencyInfo(13 + HSingletonScene<HMenuSceneMng>.I.nPromotionValue).ToString());
        HSingleton<HEtcMng>.I.LogRequest.SendLog("3", "promotion buy", HSingleton<HMng>.I.UserTable.user.ToString(), id, JsonWriter.Serialize(dic));

        // On success the promotion popup is closed and a new promotion is drawn; failure only
        // logs.
        HSingleton<HPrefabMng>.I.DestroyPrefab("Lock/DPromotionPopupPrefab(Clone)");
        SetPromotion();
    }

    public void OnPromotionFail()
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        string id = HSingleton<YLoginMng>.I.LoginMethod == LOGIN_METHOD.E_1_FACEBOOK ? HSingleton<HMng>.I.sFbId : HSingleton<HMng>.I.sMbId;
        dic.Add("user", HSingleton<HMng>.I.UserTable.user.ToString());
        dic.Add("id", id);
        dic.Add("promotion", HSingleton<DValueTableMng>.I.GetCurrencyInfo(13 + HSingletonScene<HMenuSceneMng>.I.nPromotionValue).ToString());
        HSingleton<HEtcMng>.I.LogRequest.SendLog("4", "promotion buy", HSingleton<HMng>.I.UserTable.user.ToString(), id, JsonWriter.Serialize(dic));
    }
}
