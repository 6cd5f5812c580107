/*
 * Shows the player's hearts as lit StarSprite entries, an extra-heart count, "MAX" or a refill
 * countdown, or a separate sprite when hearts are infinite. Start picks the first mode from HMng's
 * heart state and GetLeftTime. While bIsTimerOn is set, Update polls GetLeftTime every frame and
 * switches between FiveStarUp and FiveStarDown; otherwise it only refreshes the label. Purchase
 * handlers log user, id and heart values with "3" on success and "4" on failure, and successes
 * re-enable timer mode. On resume from pause it requests fresh heart info.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;
using TowerCommon;
using JsonFx.Json;


public class DStarBoardOffset : MonoBehaviour
{
    public UISprite[] StarSprite;
    public GameObject StarEnenoughGame;
    public UILabel pLabel;

    public GameObject FontGame;
    public GameObject SpriteGame;

    /// <summary>
    /// While true, Update recomputes stars and countdown every frame; FiveStarDown sets it, while
    /// FiveStarUp, StarInfinite and the infinite-heart branches clear it.
    /// </summary>
    bool bIsTimerOn = false;

    void Start()
    {
        // 무한하트 체크
        if (HSingleton<HMng>.I.UserTable.heartinfinite == true)
        {
            // Infinite hearts keep SpriteGame and hide the counter text.
            FontGame.SetActive(false);
        }
        else
        {
            SpriteGame.SetActive(false);

            long lModTicks = HSingleton<HMng>.I.GetLeftTime();

            // 4000 from GetLeftTime means no refill is pending at start.
            if (lModTicks == 4000)
            {
                FiveStarUp();
            }
            else
            {
                // Passing 0 shows "00 : 00" until the first Update in timer mode replaces it with
                // the real remaining time.
                FiveStarDown(0);
            }

        }
    }

    void Update()
    {
        // Outside timer mode, infinite hearts swap to SpriteGame, and the label is "MAX" at
        // exactly five hearts and otherwise hearts minus the number of star sprites.
        if (bIsTimerOn == true)
        {
            // 무한하트 체크
            if (HSingleton<HMng>.I.UserTable.heartinfinite == true)
            {
                // Hearts became infinite during the countdown, so every star is lit, the sprite
                // replaces the text and timer mode ends.
                for (int i = 0; i < StarSprite.Length; i++)
                {
                    StarSprite[i].enabled = true;

                }
                FontGame.SetActive(false);
                SpriteGame.SetActive(true);

                bIsTimerOn = false;

            }
            else if (HSingleton<HMng>.I.UserTable.heart > 5)
            {
                // Above five hearts the label shows only the hearts beyond the star count; e.g. 8
                // hearts with 5 stars shows "3".
                pLabel.text = (HSingleton<HMng>.I.UserTable.heart - StarSprite.Length).ToString();
            }
            else
            {
                // A value of 4000 is treated the same way as in Start, so FiveStarUp ends timer
                // mode.
                long lModTicks = HSingleton<HMng>.I.GetLeftTime();
                if (lModTicks == 4000)
                {
                    FiveStarUp();
                }
                else
                {
                    FiveStarDown(lModTicks);
                }
            }
        }
        else
        {
            // 무한하트 체크
            if (HSingleton<HMng>.I.UserTable.heartinfinite == true)
            {
                FontGame.SetActive(false);
                SpriteGame.SetActive(true);

                bIsTimerOn = false;
            }
            else if (HSingleton<HMng>.I.UserTable.heart == 5)
                pLabel.text = "MAX";
            else
                pLabel.text = (HSingleton<HMng>.I.UserTable.heart - StarSprite.Length).ToString();
        }
    }

    /// <summary>
    /// Lights all stars and leaves timer mode; StarEnenoughGame is shown only when hearts exceed
    /// five, and the label then holds the surplus.
    /// </summary>
    void FiveStarUp()
    {
        for (int i = 0; i < StarSprite.Length; i++)
        {
            StarSprite[i].enabled = true;
        }

        bIsTimerOn = false;

        // 하트 5개 이상 일때
        if (HSingleton<HMng>.I.UserTable.heart > 5)
        {
            StarEnenoughGame.SetActive(true);
            pLabel.text = (HSingleton<HMng>.I.UserTable.heart - StarSprite.Length).ToString();
        }
        else
            pLabel.text = "MAX";
    }

    /// <summary>
    /// Does the same star and timer reset as FiveStarUp, with no label or object changes.
    /// </summary>
    void StarInfinite()
    {
        for (int i = 0; i < StarSprite.Length; i++)
            StarSprite[i].enabled = true;

        bIsTimerOn = false;
    }

    // 하트 5개 미만일때
    void FiveStarDown(long nModTime)
    {
        // Star i is lit while heart > i, so 3 hearts light stars 0, 1 and 2.
        for (int i = 0; i < StarSprite.Length; i++)
        {
            if (HSingleton<HMng>.I.UserTable.heart > i)
                StarSprite[i].enabled = true;
            else
                StarSprite[i].enabled = false;
        }

        StarEnenoughGame.SetActive(true);
        bIsTimerOn = true;
        // Splits nModTime by 60 into two zero-padded fields; e.g. 125 gives "02 : 05".
        pLabel.text = (nModTime / 60).ToString("00") + " : " + (nModTime % 60).ToString("00");
    }

    void OnHeartBuySuccess()
    {
        // Re-enters timer mode so the next Update re-reads hearts after the purchase.
        bIsTimerOn = true;

        Dictionary<string, string> dic = new Dictionary<string, string>();
        // The logged id is the Facebook id for Facebook logins and sMbId otherwise.
        string id = HSingleton<YLoginMng>.I.LoginMethod == LOGIN_METHOD.E_1_FACEBOOK ? HSingleton<HMng>.I.sFbId : HSingleton<HMng>.I.sMbId;
        dic.Add("user", HSingleton<HMng>.I.UserTable.user.ToString());
        dic.Add("id", id);
        dic.Add("heart", HSingleton<HMng>.I.UserTable.heart.ToString());
        dic.Add("gem", HSingleton<HMng>.I.UserTable.gem.ToString());
        HSingleton<HEtcMng>.I.LogRequest.SendLog("3", "heart buy", HSingleton<HMng>.I.UserTable.user.ToString(), id, JsonWriter.Serialize(dic));
    }

    void OnHeartBuyFail()
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        string id = HSingleton<YLoginMng>.I.LoginMethod == LOGIN_METHOD.E_1_FACEBOOK ? HSingleton<HMng>.I.sFbId : HSingleton<HMng>.I.sMbId;
        dic.Add("user", HSingleton<HMng>.I.UserTable.user.ToString());
        dic.Add("id", id);
        dic.Add("heart", HSingleton<HMng>.I.UserTable.heart.ToString());
        dic.Add("gem", HSingleton<HMng>.I.UserTable.gem.ToString());
        HSingleton<HEtcMng>.I.LogRequest.SendLog("4", "heart buy", HSingleton<HMng>.I.UserTable.user.ToString(), id, JsonWriter.Serialize(dic));
    }

    void OnHeartBuyCashSuccess()
    {
        bIsTimerOn = true;

        Dictionary<string, string> dic = new Dictionary<string, string>();
        string id = HSingleton<YLoginMng>.I.LoginMethod == LOGIN_METHOD.E_1_FACEBOOK ? HSingleton<HMng>.I.sFbId : HSingleton<HMng>.I.sMbId;
        dic.Add("user", HSingleton<HMng>.I.UserTable.user.ToString());
        dic.Add("id", id);
        dic.Add("heart", HSingleton<HMng>.I.UserTable.heart.ToString());
        // The cash variants log the last purchase currency in place of the gem count.
        dic.Add("currency", HSingleton<HMng>.I.sLastBuyCurrency.ToString());
        HSingleton<HEtcMng>.I.LogRequest.SendLog("3", "heart buy cash", HSingleton<HMng>.I.UserTable.user.ToString(), id, JsonWriter.Serialize(dic));
    }

    void OnHeartBuyCashFail()
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        string id = HSingleton<YLoginMng>.I.LoginMethod == LOGIN_METHOD.E_1_FACEBOOK ? HSingleton<HMng>.I.sFbId : HSingleton<HMng>.I.sMbId;
        dic.Add("user", HSingleton<HMng>.I.UserTable.user.ToString());
        dic.Add("id", id);
        dic.Add("heart", HSingleton<HMng>.I.UserTable.heart.ToString());
        dic.Add("currency", HSingleton<HMng>.I.sLastBuyCurrency.ToString());
        HSingleton<HEtcMng>.I.LogRequest.SendLog("4", "heart buy cash", HSingleton<HMng>.I.UserTable.user.ToString(), id, JsonWriter.Serialize(dic));
    }

    private void OnApplicationPause(bool paused)
    {
        // Heart info is requested only on resume (paused false); guests go through dUserRequest
        // without a user number.
        if(!paused)
        {
            if(HSingleton<HMng>.I.bIsGuestMode)
            {
                HSingleton<HEtcMng>.I.dUserRequest.SendHeartInfo();
            }
            else
            {
                HSingleton<HEtcMng>.I.UserRequest.SendHeartInfo(HSingleton<HMng>.I.UserTable.user.ToString());
            }
        }
    }

    private void OnHeartInfoSuccess()
    {
    }

    private void OnHeartInfoFail()
    {
    }

}
