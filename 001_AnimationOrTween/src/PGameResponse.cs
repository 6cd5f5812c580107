/*
 * Decodes the server's encrypted XML replies for game start, game result (won and lost) and
 * skill-slot updates, copies their values into the HMng user state, and reports the outcome as a
 * PGameNetworkingMessage through HEtcMng.SendResponseMessage. Each handler follows the same path:
 * AES_decrypt, parse into an XmlDocument, then check server/servercheck and server/overlap before
 * reading any data section. A servercheck ret of 2 shows a popup and returns without sending any
 * message, and an overlap ret of -5 sends OnOverlapAccess and returns. Otherwise every data node
 * is counted, and the Success message is sent only when each one had a positive ret.
 */
using System.Xml;
using UnityEngine;
using TowerCommon;
using System;
using System.Globalization;

/// <summary>
/// Every member is static and reads no instance state of the component.
/// </summary>
public class PGameResponse : MonoBehaviour
{
    /// <summary>
    /// Handles the game start reply; only server/info nodes are read after the two gates, and
    /// nothing besides ret and retmsg is taken from them.
    /// </summary>
    public static void ReceiveGameStart(string str)
    {
        string finalStr = HSingleton<DSharePrefMng>.I.AES_decrypt(str);
        XmlDocument xmlDoc = new XmlDocument( );
        // With XmlResolver set to null, the parser does not fetch external DTDs or entities
        // referenced by the decrypted text.
        xmlDoc.XmlResolver = null;
        // Trim drops surrounding whitespace before parsing; text that is not well-formed XML makes
        // LoadXml throw XmlException, which leaves the method before any response message is sent.
        xmlDoc.LoadXml( finalStr.Trim( ) );

        // nCheckCount adds up the node count of each data section and nSuccessCount the nodes
        // whose ret is positive; they match only when no node failed, and also when the reply has
        // no data nodes at all, since 0 == 0 selects success.
        int nSuccessCount = 0, nCheckCount = 0;
        if ( null != xmlDoc )
        {
            // 서버 버젼 체크
            XmlNodeList serverCheckList = xmlDoc.SelectNodes( "server/servercheck" );
            foreach ( XmlNode node in serverCheckList )
            {
                // node["ret"] is the first child element named ret; if it is absent, reading
                // InnerText throws NullReferenceException, and non-numeric text makes
                // Convert.ToInt64 throw FormatException.
                long result = Convert.ToInt64( node[ "ret" ].InnerText );
                if ( result == 2 ) // inspection - 점검
                {
                    // Maintenance: the server's retmsg and DQuitApplicationBtn are handed to
                    // CreateMessagePopupPrefab with an OK-type popup, and the return skips the
                    // overlap and info sections so neither a success nor a fail message goes out.
                    HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab( "PopupOffset", "DQuitApplicationBtn", Vector3.zero, node[ "retmsg" ].InnerText, string.Empty, true, E_H_POPUPWINDOWTYPE.E_OK );
                    return;
                }
            }

            // 중복 접속
            XmlNodeList overlapList = xmlDoc.SelectNodes( "server/overlap" );
            // Checked only after servercheck, so a maintenance reply takes precedence over a
            // duplicate-login reply when both are present.
            foreach ( XmlNode node in overlapList )
            {
                long result = Convert.ToInt64( node[ "ret" ].InnerText );
                if ( result == -5 ) // 중복 접속
                {
                    // A duplicate login is reported with an empty payload and ends the handler
                    // before any info node is read.
                    HSingleton<HEtcMng>.I.SendResponseMessage( PGameNetworkingMessage.OnOverlapAccess, new object[ 0 ] );
                    return;
                }
            }

            // info
            XmlNodeList infoList = xmlDoc.SelectNodes( "server/info" );
            // retValue stays 0 unless some info node fails; the fail branch below is reached only
            // when a node failed, so OnGameStartFail always carries -2 as its single payload
            // value.
            int retValue = 0;
            foreach ( XmlNode node in infoList )
            {
                long result = Convert.ToInt64( node[ "ret" ].InnerText );
                if ( result > 0 )
                {
                    ++nSuccessCount;
                }
                else
                {
                    retValue = -2;
                    Debug.Log( "retmsg : " + node[ "retmsg" ].InnerText );
                }
            }
            // Counted after the loop: a reply with two info nodes, one of them with ret 0, gives
            // nCheckCount 2 and nSuccessCount 1, which selects the fail message.
            nCheckCount += infoList.Count;

            if ( nCheckCount == nSuccessCount )
                HSingleton<HEtcMng>.I.SendResponseMessage( PGameNetworkingMessage.OnGameStartSuccess, new object[ 0 ] );
            else
                HSingleton<HEtcMng>.I.SendResponseMessage( PGameNetworkingMessage.OnGameStartFail, new object[ 1 ] { retValue } );
        }
    }

    /// <summary>
    /// Handles a won-game reply: updates character, gem and cleared stage from server/info,
    /// recomputes the skill unlock flags, then copies achievement counters, the five skill slots
    /// and per-stage records, with every section feeding the same two counters.
    /// </summary>
    public static void ReceiveGameResultSuccess(string str)
    {
        string finalStr = HSingleton<DSharePrefMng>.I.AES_decrypt(str);
        Debug.Log(finalStr);

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(finalStr.Trim());

        int nSuccessCount = 0, nCheckCount = 0;
        if (null != xmlDoc)
        {
            // 서버 버젼 체크
            XmlNodeList serverCheckList = xmlDoc.SelectNodes("server/servercheck");
            foreach (XmlNode node in serverCheckList)
            {
                long result = Convert.ToInt64(node["ret"].InnerText);
                if (result == 2) // inspection - 점검
                {
                    HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab("PopupOffset", "DQuitApplicationBtn", Vector3.zero, node["retmsg"].InnerText, string.Empty, true, E_H_POPUPWINDOWTYPE.E_OK);
                    return;
                }
            }

            // 중복 접속
            XmlNodeList overlapList = xmlDoc.SelectNodes("server/overlap");
            foreach (XmlNode node in overlapList)
            {
                long result = Convert.ToInt64(node["ret"].InnerText);
                if (result == -5) // 중복 접속
                {
                    HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnOverlapAccess, new object[0]);
                    return;
                }
            }

            // info
            XmlNodeList infoList = xmlDoc.SelectNodes("server/info");
            foreach (XmlNode node in infoList)
            {
                long result = Convert.ToInt64(node["ret"].InnerText);
                if (result > 0)
                {
                    // Values are written as soon as their node is read, so if a later section
                    // fails these fields stay updated even though OnGameResultSuccessFail is sent.
                    HSingleton<HMng>.I.UserTable.character = Convert.ToInt32(node["character"].InnerText);
                    HSingleton<HMng>.I.UserTable.gem = Convert.ToInt32(node["gem"].InnerText);
                    // Stamps the current Time.time into fStarCoolTime whenever an info node
                    // succeeds.
                    HSingleton<HMng>.I.fStarCoolTime = Time.time;

                    // 클리어한 스테이지
                    HSingleton<HMng>.I.UserTable.stage = Convert.ToInt32(node["stage"].InnerText);


                    // 스킬 해금 스테이지 갱신
                    for (int i = 0; i < HSingleton<HMng>.I.bSkillUnlock.Length; i++)
                    {
                        // Runs after UserTable.stage is updated so the check uses the new cleared
                        // stage. Each flag is reset to false first and ends true only when its
                        // unlock stage is at or below that stage; the enum offset steps by two per
                        // slot, so i = 2 reads E_D_SKILL1_UNLOCK_STAGE + 4.
                        HSingleton<HMng>.I.bSkillUnlock[i] = false;
                        if (HSingleton<DValueTableMng>.I.GetStageInfo( E_D_STAGE_INFO.E_D_SKILL1_UNLOCK_STAGE + i * 2 ) <= HSingleton<HMng>.I.UserTable.stage )
                            HSingleton<HMng>.I.bSkillUnlock[i] = true;
                    }

                    ++nSuccessCount;
                }
                else
                {
                    Debug.Log("retmsg : " + node["retmsg"].InnerText);
                }
            }
            nCheckCount += infoList.Count;

            // achieve
            XmlNodeList achieveList = xmlDoc.SelectNodes("server/achieve");
            foreach (XmlNode node in achieveList)
            {
                long result = Convert.ToInt64(node["ret"].InnerText);
                if (result > 0)
                {
                    HSingleton<HMng>.I.UserTable.AchieveData.goldstage = Convert.ToInt32(node["goldstage"].InnerText);
                    HSingleton<HMng>.I.UserTable.AchieveData.mission = Convert.ToInt32(node["mission"].InnerText);
                    HSingleton<HMng>.I.UserTable.AchieveData.object_ = Convert.ToInt32(node["object"].InnerText);
                    // totalstage is not taken from this reply but from the client's
                    // InfoStageDataList, which ReceiveInfoAll fills from server/stageinfo.
                    HSingleton<HMng>.I.UserTable.AchieveData.totalstage = HSingleton<HMng>.I.InfoStageDataList.Count;
                    HSingleton<HMng>.I.UserTable.AchieveData.gold = Convert.ToInt32(node["gold"].InnerText);
                    HSingleton<HMng>.I.UserTable.AchieveData.monsterkill = Convert.ToInt32(node["monsterkill"].InnerText);
                    HSingleton<HMng>.I.UserTable.AchieveData.objectdestroy = Convert.ToInt32(node["objectdestroy"].InnerText);
                    HSingleton<HMng>.I.UserTable.AchieveData.stagelock30 = Convert.ToInt32(node["stagelock30"].InnerText);
                    HSingleton<HMng>.I.UserTable.AchieveData.stagelock50 = Convert.ToInt32(node["stagelock50"].InnerText);
                    HSingleton<HMng>.I.UserTable.AchieveData.stagelock65 = Convert.ToInt32(node["stagelock65"].InnerText);
                    HSingleton<HMng>.I.UserTable.AchieveData.stagelock80 = Convert.ToInt32(node["stagelock80"].InnerText);

                    ++nSuccessCount;
                }
                else
                {
                    Debug.Log("retmsg : " + node["retmsg"].InnerText);
                }
            }
            nCheckCount += achieveList.Count;

            // skill
            XmlNodeList skillList = xmlDoc.SelectNodes("server/skill");
            foreach (XmlNode node in skillList)
            {
                long result = Convert.ToInt64(node["ret"].InnerText);
                if (result > 0)
                {
                    // Slots map by position, slot1 to index 0 through slot5 to index 4, so
                    // SkillSlot must hold at least five entries.
                    HSingleton<HMng>.I.UserTable.SkillSlot[0] = Convert.ToInt32(node["slot1"].InnerText);
                    HSingleton<HMng>.I.UserTable.SkillSlot[1] = Convert.ToInt32(node["slot2"].InnerText);
                    HSingleton<HMng>.I.UserTable.SkillSlot[2] = Convert.ToInt32(node["slot3"].InnerText);
                    HSingleton<HMng>.I.UserTable.SkillSlot[3] = Convert.ToInt32(node["slot4"].InnerText);
                    HSingleton<HMng>.I.UserTable.SkillSlot[4] = Convert.ToInt32(node["slot5"].InnerText);

                    ++nSuccessCount;
                }
                else
                {
                    Debug.Log("retmsg : " + node["retmsg"].InnerText);
                }
            }
            nCheckCount += skillList.Count;

            // stage
            XmlNodeList stageList = xmlDoc.SelectNodes("server/stage");
            foreach (XmlNode node in stageList)
            {
                long result = Convert.ToInt64(node["ret"].InnerText);
                if (result > 0)
                {
                    // A fresh PStage is built for each successful node from rank, the three
                    // missions and objectdestroy.
                    PStage stElem = new PStage();

                    stElem.rank = Convert.ToInt32(node["rank"].InnerText);
                    stElem.mission1 = Convert.ToInt32(node["mission1"].InnerText);
                    stElem.mission2 = Convert.ToInt32(node["mission2"].InnerText);
                    stElem.mission3 = Convert.ToInt32(node["mission3"].InnerText);
                    stElem.objectdestroy = Convert.ToInt32(node["objectdestroy"].InnerText);
                    int nStage = Convert.ToInt32(node["stage"].InnerText);

                    // Assigning by stage number replaces any earlier record for that stage instead
                    // of adding a second one.
                    HSingleton<HMng>.I.StageDataDic[nStage] = stElem;
                    
                    ++nSuccessCount;
                }
                else
                {
                    Debug.Log("retmsg : " + node["retmsg"].InnerText);
                }
            }
            nCheckCount += stageList.Count;

            // Unlike game start, both messages here carry an empty payload, so a receiver cannot
            // tell which section failed.
            if (nCheckCount == nSuccessCount)
                HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnGameResultSuccessSuccess, new object[] { });
            else
                HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnGameResultSuccessFail, new object[] { });
        }
    }

    /// <summary>
    /// Despite its name, this handler only refreshes heart state after a lost match. It answers
    /// with OnGameResultFailSuccess or OnGameResultFailFail.
    /// </summary>
    public static void ReceiveGameResultFail(string str)
    {
        string finalStr = HSingleton<DSharePrefMng>.I.AES_decrypt(str);
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(finalStr.Trim());

        int nSuccessCount = 0, nCheckCount = 0;
        if (null != xmlDoc)
        {
            // 서버 버젼 체크
            XmlNodeList serverCheckList = xmlDoc.SelectNodes("server/servercheck");
            foreach (XmlNode node in serverCheckList)
            {
                long result = Convert.ToInt64(node["ret"].InnerText);
                if (result == 2) // inspection - 점검
                {
                    HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab("PopupOffset", "DQuitApplicationBtn", Vector3.zero, node["retmsg"].InnerText, string.Empty, true, E_H_POPUPWINDOWTYPE.E_OK);
                    return;
                }
            }

            // 중복 접속
            XmlNodeList overlapList = xmlDoc.SelectNodes("server/overlap");
            foreach (XmlNode node in overlapList)
            {
                long result = Convert.ToInt64(node["ret"].InnerText);
                if (result == -5) // 중복 접속
                {
                    HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnOverlapAccess, new object[0]);
                    return;
                }
            }

            // info
            XmlNodeList infoList = xmlDoc.SelectNodes("server/info");
            foreach (XmlNode node in infoList)
            {
                long result = Convert.ToInt64(node["ret"].InnerText);
                if (result > 0)
                {
                	HSingleton<HMng>.I.UserTable.heart = Convert.ToInt32(node["heart"].InnerText);
                	HSingleton<HMng>.I.UserTable.hearttime = Convert.ToInt64(node["hearttime"].InnerText);
                    // heartinfinite arrives as byte text: "0" gives false and any other value up
                    // to 255 gives true, while text above 255 makes Convert.ToByte throw
                    // OverflowException.
                    HSingleton<HMng>.I.UserTable.heartinfinite = Convert.ToBoolean(Convert.ToByte(node["heartinfinite"].InnerText));
                    // An empty heartinfinitetime keeps the previous DateTime; any other text must
                    // be exactly fourteen digits in yyyyMMddHHmmss order, or ParseExact throws
                    // FormatException.
                    if (node["heartinfinitetime"].InnerText != string.Empty)
                        HSingleton<HMng>.I.UserTable.heartinfinitetime = DateTime.ParseExact(node["heartinfinitetime"].InnerText, "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
                    HSingleton<HMng>.I.fStarCoolTime = Time.time;

                    ++nSuccessCount;
                }
                else
                {
                    Debug.Log("retmsg : " + node["retmsg"].InnerText);
                }
            }
            nCheckCount += infoList.Count;

            // Only info nodes are counted here, so a reply without any info node still sends
            // OnGameResultFailSuccess.
            if (nCheckCount == nSuccessCount)
                HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnGameResultFailSuccess, new object[] { });
            else
                HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnGameResultFailFail, new object[] { });
        }
    }

    /// <summary>
    /// Handles a skill-slot reply: after the servercheck and overlap gates only server/skill is
    /// read, writing the same five SkillSlot positions as the won-game handler.
    /// </summary>
    public static void ReceiveGameSkill(string str)
    {
        string finalStr = HSingleton<DSharePrefMng>.I.AES_decrypt(str);
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(finalStr.Trim());

        int nSuccessCount = 0, nCheckCount = 0;
        if (null != xmlDoc)
        {
            // 서버 버젼 체크
            XmlNodeList serverCheckList = xmlDoc.SelectNodes("server/servercheck");
            foreach (XmlNode node in serverCheckList)
            {
                long result = Convert.ToInt64(node["ret"].InnerText);
                if (result == 2) // inspection - 점검
                {
                    HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab("PopupOffset", "DQuitApplicationBtn", Vector3.zero, node["retmsg"].InnerText, string.Empty, true, E_H_POPUPWINDOWTYPE.E_OK);
                    return;
                }
            }

            // 중복 접속
            XmlNodeList overlapList = xmlDoc.SelectNodes("server/overlap");
            foreach (XmlNode node in overlapList)
            {
                long result = Convert.ToInt64(node["ret"].InnerText);
                if (result == -5) // 중복 접속
                {
                    HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnOverlapAccess, new object[0]);
                    return;
                }
            }

            // skill
            XmlNodeList skillList = xmlDoc.SelectNodes("server/skill");
            foreach (XmlNode node in skillList)
            {
                long result = Convert.ToInt64(node["ret"].InnerText);
                if (result > 0)
                {
                    HSingleton<HMng>.I.UserTable.SkillSlot[0] = Convert.ToInt32(node["slot1"].InnerText);
                    HSingleton<HMng>.I.UserTable.SkillSlot[1] = Convert.ToInt32(node["slot2"].InnerText);
                    HSingleton<HMng>.I.UserTable.SkillSlot[2] = Convert.ToInt32(node["slot3"].InnerText);
                    HSingleton<HMng>.I.UserTable.SkillSlot[3] = Convert.ToInt32(node["slot4"].InnerText);
                    HSingleton<HMng>.I.UserTable.SkillSlot[4] = Convert.ToInt32(node["slot5"].InnerText);

                    ++nSuccessCount;
                }
                else
                {
                    Debug.Log("retmsg : " + node["retmsg"].InnerText);
                }
            }
            nCheckCount += skillList.Count;

            if (nCheckCount == nSuccessCount)
                HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnGameSkillSuccess, new object[] { });
            else
                HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnGameSkillFail, new object[] { });
        }
    }
}
