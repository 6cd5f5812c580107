/*
 * Decrypts and parses the info and shop replies, then loads their values into the DValueTableMng
 * tables and HMng collections that the rest of the game reads. The DValueTableMng Add methods
 * append to flat lists, so the order of sections and of fields inside each node sets the position
 * where later readers find each value. Both handlers count every data node and its successes
 * across all sections and send the matching Success or Fail message only after the last section.
 * Unlike the game handlers, neither one checks server/servercheck or server/overlap.
 */
using System.Xml;
using UnityEngine;
using TowerCommon;
using System;

public class PInfoResponse : MonoBehaviour
{
    // for Client
    public static void ReceiveInfoAll(string str)
    {
        // Decrypts with the same DSharePrefMng that PInfoRequest uses to encrypt, and clears
        // XmlResolver before parsing so no external DTD or entity is fetched.
        string finalStr = HSingleton<DSharePrefMng>.I.AES_decrypt(str);
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(finalStr.Trim());

        // The counters run across all eight sections below, so one failed node anywhere selects
        // OnInfoAllFail even though every other section has already been applied.
        int nSuccessCount = 0, nCheckCount = 0;
        if (null != xmlDoc)
        {
            // 몬스터 정보
            XmlNodeList monsterList = xmlDoc.SelectNodes("server/monster");
            int nIndex = 0;
            foreach (XmlNode node in monsterList)
            {
                long result = Convert.ToInt64(node["ret"].InnerText);
                if (result > 0)
                {
                    // Monsters are appended as hp then speed pairs, so monster k's hp sits at
                    // position 2k and its speed at 2k + 1 when all earlier nodes succeeded; a
                    // failed node adds nothing and shifts later monsters down by two.
                    HSingleton<DValueTableMng>.I.AddMonsterInfo(Convert.ToInt32(node["hp"].InnerText));
                    HSingleton<DValueTableMng>.I.AddMonsterInfo(Convert.ToInt32(node["speed"].InnerText));
                    ++nIndex; ++nSuccessCount;
                }
                else
                {
                    Debug.Log("retmsg : " + node["retmsg"].InnerText);
                }
            }
            nCheckCount += monsterList.Count;

            // 테마 정보
            XmlNodeList themeList = xmlDoc.SelectNodes("server/theme");
            foreach (XmlNode node in themeList)
            {
                long result = Convert.ToInt64(node["ret"].InnerText);
                if (result > 0)
                {
                    int nTheme = Convert.ToInt32(node["_theme"].InnerText);
                    int nStage = Convert.ToInt32(node["stage"].InnerText);
                    int nOpenStage = Convert.ToInt32(node["openstage"].InnerText);

                    // Only openstage is stored, one stage info value per successful theme;
                    // ReceiveInfoShop appends skill price and open-stage values to this same
                    // table.
                    HSingleton<DValueTableMng>.I.AddStageInfo(nOpenStage);

                    // Seeds the unlock flag for the stage after the open stage, e.g. openstage 10
                    // writes "0" under the key "11UnLock"; a key that already holds any text is
                    // left alone, so saved progress survives repeated info loads.
                    if (HSingleton<DSharePrefMng>.I.GetStringData((nOpenStage + 1).ToString() + "UnLock" ) == string.Empty)
                        HSingleton<DSharePrefMng>.I.SaveData( (nOpenStage + 1).ToString() + "UnLock", "0");

                    ++nSuccessCount;
                }
                else
                {
                    Debug.Log("retmsg : " + node["retmsg"].InnerText);
                }
            }
            nCheckCount += themeList.Count;

            // 타워 정보
            XmlNodeList towerList = xmlDoc.SelectNodes("server/tower");
            int nTowerIndex = 0;
            foreach (XmlNode node in towerList)
            {
                long result = Convert.ToInt64(node["ret"].InnerText);
                if (result > 0)
                {
                    // nTowerIndex advances only on success, so names and open stages land at
                    // consecutive indices even when a tower node fails; each tower appends nine
                    // values in the order attack, attackup, range, rangeup, speedattack,
                    // speedattackup, constructionexpenses, upgrade1, upgrade2.
                    HSingleton<DValueTableMng>.I.SetTowerNameInfo(nTowerIndex, node["name"].InnerText);
                    HSingleton<DValueTableMng>.I.AddTowerInfo(Convert.ToInt32(node["attack"].InnerText));
                    HSingleton<DValueTableMng>.I.AddTowerInfo(Convert.ToInt32(node["attackup"].InnerText));
                    HSingleton<DValueTableMng>.I.AddTowerInfo(Convert.ToInt32(node["range"].InnerText));
                    HSingleton<DValueTableMng>.I.AddTowerInfo(Convert.ToInt32(node["rangeup"].InnerText));
                    HSingleton<DValueTableMng>.I.AddTowerInfo(Convert.ToInt32(node["speedattack"].InnerText));
                    HSingleton<DValueTableMng>.I.AddTowerInfo(Convert.ToInt32(node["speedattackup"].InnerText));
                    HSingleton<DValueTableMng>.I.AddTowerInfo(Convert.ToInt32(node["constructionexpenses"].InnerText));
                    HSingleton<DValueTableMng>.I.AddTowerInfo(Convert.ToInt32(node["upgrade1"].InnerText));
                    HSingleton<DValueTableMng>.I.AddTowerInfo(Convert.ToInt32(node["upgrade2"].InnerText));
                    HSingleton<DValueTableMng>.I.SetTowerOpenStageInfo(nTowerIndex, Convert.ToInt32(node["openstage"].InnerText));
                    ++nTowerIndex; ++nSuccessCount;
                }
                else
                {
                    Debug.Log("retmsg : " + node["retmsg"].InnerText);
                }
            }
            // inifinity
            HSingleton<DValueTableMng>.I.AddTowerInfo(200);
            // The extra tower value above is appended once after the loop whatever the tower
            // count, so three successful towers leave 28 values (9 × 3 + 1).
            nCheckCount += towerList.Count;

            // 스테이지 정보.
            XmlNodeList stageInfoList = xmlDoc.SelectNodes("server/stageinfo");
            foreach (XmlNode node in stageInfoList)
            {
                long result = Convert.ToInt64(node["ret"].InnerText);
                if (result > 0)
                {
                    PInfoStage stElem = new PInfoStage();

                    stElem.num = Convert.ToInt32(node["num"].InnerText);
                    stElem.mission1 = Convert.ToInt32(node["mission1"].InnerText);
                    stElem.mission2 = Convert.ToInt32(node["mission2"].InnerText);
                    stElem.mission3 = Convert.ToInt32(node["mission3"].InnerText);

                    // Entries are appended in node order; ReceiveGameResultSuccess later uses this
                    // list's count as the achievement total stage count.
                    HSingleton<HMng>.I.InfoStageDataList.Add(stElem);
                    ++nSuccessCount;
                }
                else
                {
                    Debug.Log("retmsg : " + node["retmsg"].InnerText);
                }
            }
            // CreateStage runs once after every stage info node is added, even when the section is
            // empty or every node failed.
            HSingleton<DValueTableMng>.I.CreateStage();
            nCheckCount += stageInfoList.Count;

            // stage lock
            XmlNodeList stageLockList = xmlDoc.SelectNodes("server/stagelock");
            int nLockCnt = 0;
            foreach (XmlNode node in stageLockList)
            {
                long result = Convert.ToInt64(node["ret"].InnerText);
                if (result > 0)
                {
                    // Each successful stage lock appends one currency value; the same currency
                    // table also receives the character, gem, heart and promotion values appended
                    // in ReceiveInfoShop.
                    HSingleton<DValueTableMng>.I.AddCurrencyInfo(Convert.ToInt32(node["currencynum"].InnerText));
                    ++nLockCnt;
                    ++nSuccessCount;
                }
                else
                {
                    Debug.Log("retmsg : " + node["retmsg"].InnerText);
                }
            }
            nCheckCount += stageLockList.Count;

            // stage skill
            XmlNodeList stageSkillInfoList = xmlDoc.SelectNodes("server/stageskillinfo");
            foreach (XmlNode node in stageSkillInfoList)
            {
                long result = Convert.ToInt64(node["ret"].InnerText);
                if (result > 0)
                {
                    int nSkillIndex = Convert.ToInt32(node["index"].InnerText);
                    // The parse uses the invariant culture, so a "1.5" time parses the same on
                    // locales that use a comma as the decimal separator.
                    HSingleton<DValueTableMng>.I.AddSpecialInfo(Convert.ToSingle(node["time"].InnerText, System.Globalization.CultureInfo.InvariantCulture));
                    ++nSuccessCount;
                }
                else
                {
                    Debug.Log("retmsg : " + node["retmsg"].InnerText);
                }
            }
            nCheckCount += stageSkillInfoList.Count;

            ///////////////////////////////////////////////////
            // post 관련
            // 출석 정보.
            XmlNodeList attendanceList = xmlDoc.SelectNodes("server/attendance");
            // The attendance collection is cleared before the loop, so each call replaces the
            // previous day-to-item entries instead of adding to them, and an empty section leaves
            // it empty.
            HSingleton<HMng>.I.AttendanceInfoList.Clear();
            foreach (XmlNode node in attendanceList)
            {
                long result = Convert.ToInt64(node["ret"].InnerText);
                if (result > 0)
                {
                    // day : itemnum
                    HSingleton<HMng>.I.AttendanceInfoList.Add(Convert.ToInt32(node["day"].InnerText),
                                                              Convert.ToInt32(node["itemnum"].InnerText));
                    ++nSuccessCount;
                }
                else
                {
                    Debug.Log("retmsg : " + node["retmsg"].InnerText);
                }
            }
            nCheckCount += attendanceList.Count;

            // 친구 초대 정보
            XmlNodeList friendInviteInfoList = xmlDoc.SelectNodes("server/friendinvite");
            // Cleared the same way, so the invite reward list holds only this reply's successful
            // nodes, in document order.
            HSingleton<HMng>.I.FriendInviteInfoList.Clear();
            foreach (XmlNode node in friendInviteInfoList)
            {
                long result = Convert.ToInt64(node["ret"].InnerText);
                if (result > 0)
                {
                    InvitingReqestItem stElem = new InvitingReqestItem();

                    // 초대한 친구 수 & 보상 정보
                    stElem.InvitedFriends = Convert.ToInt32(node["friendcount"].InnerText);
                    stElem.nItemNum = Convert.ToInt32(node["itemnum"].InnerText);

                    HSingleton<HMng>.I.FriendInviteInfoList.Add(stElem);
                    ++nSuccessCount;
                }
                else
                {
                    Debug.Log("retmsg : " + node["retmsg"].InnerText);
                }
            }
            nCheckCount += friendInviteInfoList.Count;

            // Success needs every node of all eight sections to have a positive ret; both messages
            // carry an empty payload.
            if (nCheckCount == nSuccessCount)
                HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnInfoAllSuccess, new object[] { });
            else
                HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnInfoAllFail, new object[] { });
        }
    }

    /// <summary>
    /// Loads shop tables from the character, gem, heart, skill, skillset and promotion sections,
    /// and rebuilds DontSaleInfoDic from the gem, heart, skill and skillset nodes.
    /// </summary>
    public static void ReceiveInfoShop(string str)
    {
        string finalStr = HSingleton<DSharePrefMng>.I.AES_decrypt(str);
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(finalStr.Trim());

        int nSuccessCount = 0, nCheckCount = 0;
        if (null != xmlDoc)
        {
            // 캐릭터 정보
            XmlNodeList characterList = xmlDoc.SelectNodes("server/character");
            // nIndex counts every successful character node, shown or hidden, and only characters
            // from the second one on append a currency value; e.g. three shown characters append
            // twelve character values but only two currency values.
            int nIndex = 0;
            foreach (XmlNode node in characterList)
            {
                long result = Convert.ToInt64(node["ret"].InnerText);
                if (result > 0)
                {
                    // 보이는가?
                    bool bState = Convert.ToBoolean(Convert.ToByte(node["state"].InnerText));
                    // state is sent as byte text: "0" hides the entry and any nonzero value up to
                    // 255 shows it.
                    if (bState == true) 
                    {
                        // Each shown character appends price, cash, openstage and hp in that
                        // order.
                        HSingleton<DValueTableMng>.I.AddChacterInfo(Convert.ToInt32(node["price"].InnerText));
                        HSingleton<DValueTableMng>.I.AddChacterInfo(Convert.ToInt32(node["cash"].InnerText));
                        HSingleton<DValueTableMng>.I.AddChacterInfo(Convert.ToInt32(node["openstage"].InnerText));
                        HSingleton<DValueTableMng>.I.AddChacterInfo(Convert.ToInt32(node["hp"].InnerText));
                        if (nIndex >= 1)
                            HSingleton<DValueTableMng>.I.AddCurrencyInfo(Convert.ToInt32(node["currencynum"].InnerText));
                    }

                    ++nIndex; ++nSuccessCount;
                }
                else
                {
                    Debug.Log("retmsg : " + node["retmsg"].InnerText);
                }
            }
            nCheckCount += characterList.Count;

            // gem 정보
            XmlNodeList gemList = xmlDoc.SelectNodes("server/gem");
            // Cleared once here, before the gem loop, so gem, heart, skill and skillset entries
            // all accumulate into the same fresh collection keyed by the num text.
            HSingleton<HMng>.I.DontSaleInfoDic.Clear();
            foreach (XmlNode node in gemList)
            {
                long result = Convert.ToInt64(node["ret"].InnerText);
                if (result > 0)
                {
                    // 보이는가?
                    bool bState = Convert.ToBoolean(Convert.ToByte(node["state"].InnerText));
                    if (bState == true)
                    {
                        // 젬 인덱스
                        int nGemIndex = HSingleton<HMng>.I.GetIntentionIndexCalc(Convert.ToInt32(node["num"].InnerText));
                        
                        // A shown gem appends two shop values, cash then count, and always one
                        // currency value.
                        HSingleton<DValueTableMng>.I.AddShopInfo(Convert.ToInt32(node["cash"].InnerText));          // cash
                        HSingleton<DValueTableMng>.I.AddShopInfo(Convert.ToInt32(node["count"].InnerText));         // count
                        HSingleton<DValueTableMng>.I.AddCurrencyInfo(Convert.ToInt32(node["currencynum"].InnerText));
                    }

                    // The no-sale record is added for every successful node, whether or not state
                    // shows it, built from num and count.
                    HSingleton<HMng>.I.DontSaleInfoDic.Add(node["num"].InnerText, new stDontSaleInfo(Convert.ToInt32(node["num"].InnerText), Convert.ToInt32(node["count"].InnerText)));

                    ++nSuccessCount;
                }
                else
                {
                    Debug.Log("retmsg : " + node["retmsg"].InnerText);
                }
            }
            nCheckCount += gemList.Count;

            // heart 정보
            XmlNodeList heartList = xmlDoc.SelectNodes("server/heart");
            foreach (XmlNode node in heartList)
            {
                long result = Convert.ToInt64(node["ret"].InnerText);
                if (result > 0)
                {
                    bool bState = Convert.ToBoolean(Convert.ToByte(node["state"].InnerText));
                    if (bState == true)
                    {
                        // 하트 인덱스
                        int nHeartIndex = HSingleton<HMng>.I.GetIntentionIndexCalc(Convert.ToInt32(node["num"].InnerText));

                        // A shown heart appends four shop values with infinite stored as 1 or 0; a
                        // currency value is added only when GetIntentionIndexCalc returns 1 or
                        // more for its num.
                        HSingleton<DValueTableMng>.I.AddShopInfo(Convert.ToInt32(node["count"].InnerText));     // count
                        HSingleton<DValueTableMng>.I.AddShopInfo(Convert.ToInt32(node["price"].InnerText));     // price
                        HSingleton<DValueTableMng>.I.AddShopInfo(Convert.ToInt32(node["cash"].InnerText));      // cash
                        HSingleton<DValueTableMng>.I.AddShopInfo(Convert.ToBoolean(Convert.ToByte(node["infinite"].InnerText)) ? 1 : 0);   // infinite
                        if (nHeartIndex >= 1)
                            HSingleton<DValueTableMng>.I.AddCurrencyInfo(Convert.ToInt32(node["currencynum"].InnerText));
                    }

                    HSingleton<HMng>.I.DontSaleInfoDic.Add(node["num"].InnerText, new stDontSaleInfo(Convert.ToInt32(node["num"].InnerText), Convert.ToInt32(node["count"].InnerText)));

                    ++nSuccessCount;
                }
                else
                {
                    Debug.Log("retmsg : " + node["retmsg"].InnerText);
                }
            }
            nCheckCount += heartList.Count;

            // skill 
            XmlNodeList skillList = xmlDoc.SelectNodes("server/skill");
            foreach (XmlNode node in skillList)
            {
                long result = Convert.ToInt64(node["ret"].InnerText);
                if (result > 0)
                {
                    bool bState = Convert.ToBoolean(Convert.ToByte(node["state"].InnerText));
                    if (bState == true)
                    {
                        // 스킬 인덱스
                        int nSlotIndex = Convert.ToInt32(node["slot"].InnerText) - 1;

                        // Shown skills append price then open stage to the stage info table rather
                        // than the shop table.
                        HSingleton<DValueTableMng>.I.AddStageInfo(Convert.ToInt32(node["price"].InnerText));        // price
                        HSingleton<DValueTableMng>.I.AddStageInfo(Convert.ToInt32(node["openstage"].InnerText));    // open stage
                    }

                    HSingleton<HMng>.I.DontSaleInfoDic.Add(node["num"].InnerText, new stDontSaleInfo(Convert.ToInt32(node["num"].InnerText), Convert.ToInt32(node["count"].InnerText)));

                    ++nSuccessCount;
                }
                else
                {
                    Debug.Log("retmsg : " + node["retmsg"].InnerText);
                }
            }
            nCheckCount += skillList.Count;

            // skillset 
            XmlNodeList skillsetList = xmlDoc.SelectNodes("server/skillset");
            foreach (XmlNode node in skillsetList)
            {
                long result = Convert.ToInt64(node["ret"].InnerText);
                if (result > 0)
                {
                    bool bState = Convert.ToBoolean(Convert.ToByte(node["state"].InnerText));
                    if (bState == true)
                    {
                        // 50개씩 인덱스
                        int n50Index = HSingleton<HMng>.I.GetIntentionIndexCalc(Convert.ToInt32(node["num"].InnerText)) / 50 * 6;
                        
                        // A shown skill set appends six shop values: price, then thunder, heal,
                        // haste, freeze and slow.
                        HSingleton<DValueTableMng>.I.AddShopInfo(Convert.ToInt32(node["price"].InnerText));
                        HSingleton<DValueTableMng>.I.AddShopInfo(Convert.ToInt32(node["thunder"].InnerText));
                        HSingleton<DValueTableMng>.I.AddShopInfo(Convert.ToInt32(node["heal"].InnerText));
                        HSingleton<DValueTableMng>.I.AddShopInfo(Convert.ToInt32(node["haste"].InnerText));
                        HSingleton<DValueTableMng>.I.AddShopInfo(Convert.ToInt32(node["freeze"].InnerText));
                        HSingleton<DValueTableMng>.I.AddShopInfo(Convert.ToInt32(node["slow"].InnerText));
                    }

                    // Skill set records take a count of 0 instead of a value from the node.
                    HSingleton<HMng>.I.DontSaleInfoDic.Add(node["num"].InnerText, new stDontSaleInfo(Convert.ToInt32(node["num"].InnerText), 0));

                    ++nSuccessCount;
                }
                else
                {
                    Debug.Log("retmsg : " + node["retmsg"].InnerText);
                }
            }
            nCheckCount += skillsetList.Count;

            // 프로 모션
            XmlNodeList promotionList = xmlDoc.SelectNodes("server/promotion");
            // Holds one currency value per promotion slot 0 to 8; slots without a successful node
            // stay 0.
            int[] arrPromotionGem = new int[9];
            foreach (XmlNode node in promotionList)
            {
                long result = Convert.ToInt64(node["ret"].InnerText);
                if (result > 0)
                { 
                    // num is turned into a slot through GetIntentionIndexCalc; a later node
                    // landing on the same slot overwrites the earlier value.
                    int n = HSingleton<HMng>.I.GetIntentionIndexCalc(Convert.ToInt32(node["num"].InnerText));
                    arrPromotionGem[n] = Convert.ToInt32(node["currencynum"].InnerText);
                    ++nSuccessCount;
                }
                else
                {
                    Debug.Log("retmsg : " + node["retmsg"].InnerText);
                }
            }

            // All nine slots are appended in index order after the loop, so the currency table
            // always gains exactly nine promotion values; e.g. nodes mapped to slots 0 and 3 with
            // currencynum 5 and 7 append 5, 0, 0, 7, 0, 0, 0, 0, 0.
            for (int i = 0; i < 9 ; ++i)
                HSingleton<DValueTableMng>.I.AddCurrencyInfo(arrPromotionGem[i]);

            nCheckCount += promotionList.Count;

            // Success needs every node across the six shop sections to have a positive ret; hidden
            // entries still count as successes.
            if (nCheckCount == nSuccessCount)
                HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnInfoShopSuccess, new object[] { });
            else
                HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnInfoShopFail, new object[] { });
        }
    }
}
