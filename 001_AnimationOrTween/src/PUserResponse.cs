/*
 * Handles the server's encrypted XML replies. Each static handler decrypts the reply through
 * DSharePrefMng, parses it, and copies the fields into shared HSingleton state, mainly HMng and
 * its UserTable. It then reports one success or fail message through HEtcMng.SendResponseMessage.
 * For each section the handler counts how many nodes arrived and how many had a positive ret, and
 * it reports success only when the two totals match. Most handlers first look at servercheck and
 * overlap nodes and may stop early. Lists that are rebuilt are cleared before they are refilled,
 * except in ReceiveFriendAdd, which appends.
 */
using UnityEngine;
using System;
using System.Xml;
using System.Xml.XPath;
using System.Globalization;
using System.Net.NetworkInformation;
using TowerCommon;

/// <summary>
/// Every handler is static and takes the raw encrypted reply string. The HSingleton managers it
/// touches must exist before it is called, because each handler writes straight into their fields.
/// </summary>
public class PUserResponse : MonoBehaviour {
    // 로그인 성공 후 설정되는 유저정보 받기
    public static void ReceiveUserInfo(string str) {
        // The decrypted text must be an XML document whose root element is server, because every
        // query below starts at that root.
        string str1 = HSingleton<DSharePrefMng>.I.AES_decrypt(str);

        XmlDocument xmlDoc = new XmlDocument();
        // Trim strips whitespace around the decrypted text before parsing. LoadXml throws
        // XmlException on malformed text, and the handler then stops before it sends any success
        // or fail message.
        xmlDoc.LoadXml(str1.Trim());
        // 정보 수신 완료 여부 체크용
        int infoCheckCount = 0;
        // infoReceiveCount adds up every node found in each section, and infoCheckCount counts
        // only the nodes that were accepted. The two match only when no node failed. A reply with
        // no data nodes at all leaves both at 0, which is reported as success.
        int infoReceiveCount = 0;

        if (xmlDoc != null) {
            // SelectNodes with the relative path server/info returns the info children of the
            // root, in document order.
            XmlNodeList infoNode = xmlDoc.SelectNodes("server/info");
            foreach (XmlNode xn in infoNode) {
                // xn["ret"] returns the first child element with that name, or null if there is
                // none, so a node without ret throws here. A ret of zero or below is not applied;
                // only its retmsg is logged.
                if (Convert.ToInt64(xn["ret"].InnerText) > 0) {
                    // 유저 정보 저장하기
                    HSingleton<HMng>.I.UserTable.character = Convert.ToInt32(xn["character"].InnerText);		// 캐릭터 Index
                    // Convert.ToInt32 throws FormatException on non-numeric text and
                    // OverflowException beyond the int range, which ends the handler before it
                    // sends a result.
                    HSingleton<HMng>.I.UserTable.gem = Convert.ToInt32(xn["gem"].InnerText);		// 유료화 재화
                    HSingleton<HMng>.I.UserTable.heart = Convert.ToInt32(xn["heart"].InnerText);			// 하트
                    HSingleton<HMng>.I.UserTable.hearttime = Convert.ToInt64(xn["hearttime"].InnerText);		// 하트 복구 시각
                    // Stamps the moment the heart data arrived, measured in Unity's Time.time
                    // seconds since startup. The heart handlers below set the same stamp.
                    HSingleton<HMng>.I.fStarCoolTime = Time.time;
                    // The flag arrives as a number: "0" becomes false, and any value from 1 to 255
                    // becomes true. Larger values make Convert.ToByte throw.
                    HSingleton<HMng>.I.UserTable.heartinfinite = Convert.ToBoolean(Convert.ToByte(xn["heartinfinite"].InnerText));
                    // When the element is empty, the earlier heartinfinitetime stays in place.
                    // Otherwise the text must match the 14-digit yyyyMMddHHmmss pattern exactly,
                    // or ParseExact throws FormatException.
                    if (xn["heartinfinitetime"].InnerText != string.Empty) {
                        HSingleton<HMng>.I.UserTable.heartinfinitetime = DateTime.ParseExact(xn["heartinfinitetime"].InnerText, "yyyyMMddHHmmss",
                                                                                             CultureInfo.InvariantCulture);		// 무제한 하트 시간 정보
                    }
                    // stage has to be stored before the unlock loop below, because that loop
                    // compares against it.
                    HSingleton<HMng>.I.UserTable.stage = Convert.ToInt32(xn["stage"].InnerText);		// 현재 최대스테이지

                    // 유저의 스테이지 정보에 따른 스킬 언락
                    for (int i = 0; i < HSingleton<HMng>.I.bSkillUnlock.Length; i++) {
                        // Each entry is reset first, so an unlock from an earlier call does not
                        // survive a lower stage value in this reply.
                        HSingleton<HMng>.I.bSkillUnlock[i] = false;
                        // The stage-info key advances by 2 per skill: i=0 reads
                        // E_D_SKILL1_UNLOCK_STAGE and i=1 reads that key plus 2. If the looked-up
                        // value is 10 and the stored stage is 12, then 10 <= 12 and the skill is
                        // unlocked. At a stored stage of 9 it stays locked.
                        if (HSingleton<DValueTableMng>.I.GetStageInfo(E_D_STAGE_INFO.E_D_SKILL1_UNLOCK_STAGE + i * 2) <= HSingleton<HMng>.I.UserTable.stage) {
                            HSingleton<HMng>.I.bSkillUnlock[i] = true;
                        }
                    }

                    // Same numeric flag conversion as heartinfinite: 0 means false and a nonzero
                    // byte means true.
                    HSingleton<HMng>.I.bIsDailyCheck = Convert.ToBoolean(Convert.ToByte(xn["attendance"].InnerText));		// 오늘 출석체크 완료 했는지
                    HSingleton<HMng>.I.nDailyCheckCount = Convert.ToInt32(xn["attendancecount"].InnerText);		// 당일 출석 체크수

                    // 유저가 초대한 유저 수
                    HSingleton<YLoginMng>.I.invitedFriendNumber = Convert.ToInt32(xn["invitecount"].InnerText);

                    // Counted only after every field of this node was read without throwing.
                    infoCheckCount++;
                }
                else {
                    Debug.Log("retmsg : " + xn["retmsg"].InnerText);
                }
            }
            // Count includes rejected nodes, which is why a single node with ret <= 0 makes the
            // totals differ.
            infoReceiveCount += infoNode.Count;

            // Each accepted char node marks one owned character.
            XmlNodeList charNode = xmlDoc.SelectNodes("server/char");
            foreach (XmlNode xn in charNode) {
                if (Convert.ToInt64(xn["ret"].InnerText) > 0) {
                    // 캐릭터 정보 수신
                    PCharacter pCharTable = new PCharacter();
                    pCharTable.num = Convert.ToInt32(xn["num"].InnerText);
                    // pCharTable is used only to hold num. The index comes from
                    // GetIntentionIndexCalc(num). Entries are only ever set to true here and never
                    // cleared, so flags from an earlier call remain set.
                    HSingleton<HMng>.I.bHaveChar[HSingleton<HMng>.I.GetIntentionIndexCalc(pCharTable.num)] = true;

                    infoCheckCount++;
                }
                else {
                    Debug.Log("retmsg : " + xn["retmsg"].InnerText);
                }
            }
            infoReceiveCount += charNode.Count;

            XmlNodeList achieveNode = xmlDoc.SelectNodes("server/achieve");
            foreach (XmlNode xn in achieveNode) {
                if (Convert.ToInt64(xn["ret"].InnerText) > 0) {
                    // 업적 정보 수신
                    // 목표
                    HSingleton<HMng>.I.UserTable.AchieveData.goldstage = Convert.ToInt32(xn["goldstage"].InnerText);
                    HSingleton<HMng>.I.UserTable.AchieveData.mission = Convert.ToInt32(xn["mission"].InnerText);
                    HSingleton<HMng>.I.UserTable.AchieveData.object_ = Convert.ToInt32(xn["object"].InnerText);
                    // Unlike the other fields, totalstage is not read from the reply; it is the
                    // number of entries in the local InfoStageDataList.
                    HSingleton<HMng>.I.UserTable.AchieveData.totalstage = HSingleton<HMng>.I.InfoStageDataList.Count;
                    // 업적
                    HSingleton<HMng>.I.UserTable.AchieveData.gold = Convert.ToInt32(xn["gold"].InnerText);
                    HSingleton<HMng>.I.UserTable.AchieveData.monsterkill = Convert.ToInt32(xn["monsterkill"].InnerText);
                    HSingleton<HMng>.I.UserTable.AchieveData.objectdestroy = Convert.ToInt32(xn["objectdestroy"].InnerText);
                    // Four separate stagelock counters are read, one per element name (30, 50, 65
                    // and 80), each into its matching field.
                    HSingleton<HMng>.I.UserTable.AchieveData.stagelock30 = Convert.ToInt32(xn["stagelock30"].InnerText);
                    HSingleton<HMng>.I.UserTable.AchieveData.stagelock50 = Convert.ToInt32(xn["stagelock50"].InnerText);
                    HSingleton<HMng>.I.UserTable.AchieveData.stagelock65 = Convert.ToInt32(xn["stagelock65"].InnerText);
                    HSingleton<HMng>.I.UserTable.AchieveData.stagelock80 = Convert.ToInt32(xn["stagelock80"].InnerText);

                    infoCheckCount++;
                }
                else {
                    Debug.Log("retmsg : " + xn["retmsg"].InnerText);
                }
            }
            infoReceiveCount += achieveNode.Count;

            XmlNodeList skillNode = xmlDoc.SelectNodes("server/skill");
            foreach (XmlNode xn in skillNode) {
                if (Convert.ToInt64(xn["ret"].InnerText) > 0) {
                    // 스킬 정보 수신
                    HSingleton<HMng>.I.UserTable.SkillSlot[0] = Convert.ToInt32(xn["slot1"].InnerText);
                    HSingleton<HMng>.I.UserTable.SkillSlot[1] = Convert.ToInt32(xn["slot2"].InnerText);
                    HSingleton<HMng>.I.UserTable.SkillSlot[2] = Convert.ToInt32(xn["slot3"].InnerText);
                    HSingleton<HMng>.I.UserTable.SkillSlot[3] = Convert.ToInt32(xn["slot4"].InnerText);
                    HSingleton<HMng>.I.UserTable.SkillSlot[4] = Convert.ToInt32(xn["slot5"].InnerText);

                    infoCheckCount++;
                }
                else {
                    Debug.Log("retmsg : " + xn["retmsg"].InnerText);
                }
            }
            infoReceiveCount += skillNode.Count;

            // 스테이지 정보 
            XmlNodeList stageNode = xmlDoc.SelectNodes("server/stage");
            // The stage map is emptied before parsing, so it holds only stages from this reply,
            // and keys from an earlier call cannot collide with the Add below.
            HSingleton<HMng>.I.StageDataDic.Clear();
            foreach (XmlNode xn in stageNode) {
                if (Convert.ToInt64(xn["ret"].InnerText) > 0) {
                    PStage pStageTable = new PStage();
                    pStageTable.rank = Convert.ToInt32(xn["rank"].InnerText);
                    pStageTable.mission1 = Convert.ToInt32(xn["mission1"].InnerText);
                    pStageTable.mission2 = Convert.ToInt32(xn["mission2"].InnerText);
                    pStageTable.mission3 = Convert.ToInt32(xn["mission3"].InnerText);
                    pStageTable.objectdestroy = Convert.ToInt32(xn["objectdestroy"].InnerText);
                    // Each stage record is keyed by the stage element's number. A rejected node
                    // adds nothing, so that stage is simply absent from the map.
                    HSingleton<HMng>.I.StageDataDic.Add(Convert.ToInt32(xn["stage"].InnerText), pStageTable);

                    infoCheckCount++;
                }
                else {
                    Debug.Log("retmsg : " + xn["retmsg"].InnerText);
                }
            }
            infoReceiveCount += stageNode.Count;


            // XML의 수와 성공 수가 같으면 성공처리
            if (infoReceiveCount == infoCheckCount) {
                HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnUserInfoSuccess);
            }
            else {
                HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnUserInfoFail);
            }
        }
    }

    /// <summary>
    /// Refreshes only the heart fields, after two gate checks that can end the handler early.
    /// </summary>
    public static void ReceiveHeartUpdate(string str) {
        string str1 = HSingleton<DSharePrefMng>.I.AES_decrypt(str);

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(str1.Trim());
        // 정보 수신 완료 여부 체크용
        int infoCheckCount = 0;
        int infoReceiveCount = 0;

        if (xmlDoc != null) {
            // Gate on servercheck nodes: a ret of exactly 2 shows an OK-only popup built from the
            // server's retmsg, then returns. Any other ret value is ignored here.
            XmlNodeList serverCheckNode = xmlDoc.SelectNodes("server/servercheck");
            foreach (XmlNode xn in serverCheckNode) {
                if (Convert.ToInt64(xn["ret"].InnerText) == 2) {
                    //로그인 데이터가 다르지만 같은 계정으로 추측되므로 안내해야함.
                    HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab("PopupOffset", "DQuitApplicationBtn", Vector3.zero, xn["retmsg"].InnerText, string.Empty, true, E_H_POPUPWINDOWTYPE.E_OK);
                    // This return skips every later section and sends neither the success nor the
                    // fail message.
                    return;
                }
            }

            XmlNodeList overlapNode = xmlDoc.SelectNodes("server/overlap");
            foreach (XmlNode xn in overlapNode) {
                // Gate on overlap nodes: a ret of exactly -5 sends OnOverlapAccess in place of the
                // normal result message and stops.
                if (Convert.ToInt64(xn["ret"].InnerText) == -5) {
                    // 다른 서버에서 통신이 오고 있으면 자동으로 로그인해야함
                    HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnOverlapAccess);
                    return;
                }
            }

            // Only heart, hearttime, heartinfinite and heartinfinitetime are applied, along with
            // the fStarCoolTime stamp; all other user fields are left untouched.
            XmlNodeList infoNode = xmlDoc.SelectNodes("server/info");
            foreach (XmlNode xn in infoNode) {
                if (Convert.ToInt64(xn["ret"].InnerText) > 0) {
                    // 유저 정보 저장하기
                    HSingleton<HMng>.I.UserTable.heart = Convert.ToInt32(xn["heart"].InnerText);			// 하트
                    HSingleton<HMng>.I.UserTable.hearttime = Convert.ToInt64(xn["hearttime"].InnerText);		// 하트 복구 시각
                    HSingleton<HMng>.I.UserTable.heartinfinite = Convert.ToBoolean(Convert.ToByte(xn["heartinfinite"].InnerText));
                    if (xn["heartinfinitetime"].InnerText != string.Empty) {
                        HSingleton<HMng>.I.UserTable.heartinfinitetime = DateTime.ParseExact(xn["heartinfinitetime"].InnerText, "yyyyMMddHHmmss",
                                                                                             CultureInfo.InvariantCulture);		// 무제한 하트 시간 정보
                    }
                    HSingleton<HMng>.I.fStarCoolTime = Time.time;

                    infoCheckCount++;
                }
                else {
                    Debug.Log("retmsg : " + xn["retmsg"].InnerText);
                }
            }
            // Only info nodes are counted here, so servercheck and overlap nodes never affect
            // success or fail.
            infoReceiveCount += infoNode.Count;

            // XML의 수와 성공 수가 같으면 성공처리
            if (infoReceiveCount == infoCheckCount) {
                HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnHeartUpdateSuccess);
            }
            else {
                HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnHeartUpdateFail);
            }
        }
    }

    /// <summary>
    /// Same gates and heart fields as ReceiveHeartUpdate; only the success and fail messages
    /// differ.
    /// </summary>
    public static void ReceiveHeartInfo(string str) {
        string str1 = HSingleton<DSharePrefMng>.I.AES_decrypt(str);

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(str1.Trim());
        // 정보 수신 완료 여부 체크용
        int infoCheckCount = 0;
        int infoReceiveCount = 0;

        if (xmlDoc != null) {
            XmlNodeList serverCheckNode = xmlDoc.SelectNodes("server/servercheck");
            foreach (XmlNode xn in serverCheckNode) {
                if (Convert.ToInt64(xn["ret"].InnerText) == 2) {
                    //로그인 데이터가 다르지만 같은 계정으로 추측되므로 안내해야함.
                    HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab("PopupOffset", "DQuitApplicationBtn", Vector3.zero, xn["retmsg"].InnerText, string.Empty, true, E_H_POPUPWINDOWTYPE.E_OK);
                    // The popup path returns without sending OnHeartInfoSuccess or
                    // OnHeartInfoFail.
                    return;
                }
            }

            XmlNodeList overlapNode = xmlDoc.SelectNodes("server/overlap");
            foreach (XmlNode xn in overlapNode) {
                if (Convert.ToInt64(xn["ret"].InnerText) == -5) {
                    // 다른 서버에서 통신이 오고 있으면 자동으로 로그인해야함
                    HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnOverlapAccess);
                    // An overlap reply ends here with OnOverlapAccess as the only message sent.
                    return;
                }
            }

            XmlNodeList infoNode = xmlDoc.SelectNodes("server/info");
            foreach (XmlNode xn in infoNode) {
                if (Convert.ToInt64(xn["ret"].InnerText) > 0) {
                    // 유저 정보 저장하기
                    HSingleton<HMng>.I.UserTable.heart = Convert.ToInt32(xn["heart"].InnerText);			// 하트
                    HSingleton<HMng>.I.UserTable.hearttime = Convert.ToInt64(xn["hearttime"].InnerText);		// 하트 복구 시각
                    HSingleton<HMng>.I.UserTable.heartinfinite = Convert.ToBoolean(Convert.ToByte(xn["heartinfinite"].InnerText));
                    if (xn["heartinfinitetime"].InnerText != string.Empty) {
                        HSingleton<HMng>.I.UserTable.heartinfinitetime = DateTime.ParseExact(xn["heartinfinitetime"].InnerText, "yyyyMMddHHmmss",
                                                                                             CultureInfo.InvariantCulture);		// 무제한 하트 시간 정보
                    }

                    // Restamped on every accepted info node, so with several nodes the last one's
                    // time remains.
                    HSingleton<HMng>.I.fStarCoolTime = Time.time;

                    infoCheckCount++;
                }
                else {
                    Debug.Log("retmsg : " + xn["retmsg"].InnerText);
                }
            }
            infoReceiveCount += infoNode.Count;

            // XML의 수와 성공 수가 같으면 성공처리
            if (infoReceiveCount == infoCheckCount) {
                HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnHeartInfoSuccess);
            }
            else {
                HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnHeartInfoFail);
            }
        }
    }

    /// <summary>
    /// Has no servercheck or overlap gate; it reads only info nodes.
    /// </summary>
    public static void ReceiveStageLock(string str) {
        string str1 = HSingleton<DSharePrefMng>.I.AES_decrypt(str);

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(str1.Trim());
        // 정보 수신 완료 여부 체크용
        int infoCheckCount = 0;
        int infoReceiveCount = 0;

        if (xmlDoc != null) {
            XmlNodeList infoNode = xmlDoc.SelectNodes("server/info");
            foreach (XmlNode xn in infoNode) {
                if (Convert.ToInt64(xn["ret"].InnerText) > 0) {
                    // 유저 정보 저장하기
                    HSingleton<HMng>.I.UserTable.AchieveData.stagelock30 = Convert.ToInt32(xn["ret"].InnerText);

                    infoCheckCount++;
                }
                else {
                    Debug.Log("retmsg : " + xn["retmsg"].InnerText);
                }
            }
            // With no info node, both counters stay 0 and OnStageLockSuccess is sent.
            infoReceiveCount += infoNode.Count;

            // XML의 수와 성공 수가 같으면 성공처리
            if (infoReceiveCount == infoCheckCount) {
                HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnStageLockSuccess);
            }
            else {
                HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnStageLockFail);
            }
        }
    }
    /// <summary>
    /// Rebuilds the whole mail list from the reply's mail nodes, behind the same two gates.
    /// </summary>
    public static void ReceiveMailImport(string str) {
        string str1 = HSingleton<DSharePrefMng>.I.AES_decrypt(str);
        // Writes the decrypted reply text to the Unity log.
        Debug.Log(str1);

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(str1.Trim());
        // 정보 수신 완료 여부 체크용
        int infoCheckCount = 0;
        int infoReceiveCount = 0;

        if (xmlDoc != null) {
            XmlNodeList serverCheckNode = xmlDoc.SelectNodes("server/servercheck");
            foreach (XmlNode xn in serverCheckNode) {
                if (Convert.ToInt64(xn["ret"].InnerText) == 2) {
                    //로그인 데이터가 다르지만 같은 계정으로 추측되므로 안내해야함.
                    HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab("PopupOffset", "DQuitApplicationBtn", Vector3.zero, xn["retmsg"].InnerText, string.Empty, true, E_H_POPUPWINDOWTYPE.E_OK);
                    return;
                }
            }

            XmlNodeList overlapNode = xmlDoc.SelectNodes("server/overlap");
            foreach (XmlNode xn in overlapNode) {
                if (Convert.ToInt64(xn["ret"].InnerText) == -5) {
                    // 다른 서버에서 통신이 오고 있으면 자동으로 로그인해야함
                    HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnOverlapAccess);
                    return;
                }
            }

            XmlNodeList mailNode = xmlDoc.SelectNodes("server/mail");
            // The list is cleared after the gates pass, so a popup or overlap reply leaves the
            // previous mail list intact.
            HSingleton<HMng>.I.MailInfoList.Clear();
            foreach (XmlNode xn in mailNode) {
                if (Convert.ToInt64(xn["ret"].InnerText) > 0) {
                    stMailInfo mail =  new stMailInfo();

                    // nMailIndex is also the key used when the mail is added below.
                    mail.nMailIndex = Convert.ToInt32(xn["index"].InnerText);
                    // sMailTitle is filled from the fromuser element, not from a title element.
                    mail.sMailTitle = xn["fromuser"].InnerText;
                    mail.sMailMsg = xn["msg"].InnerText;

                    mail.nMailItemNum = Convert.ToInt32(xn["itemnum"].InnerText);
                    // Both date and duedate must match yyyyMMddHHmmss exactly; unlike
                    // heartinfinitetime, there is no empty check here.
                    mail.tMailTime = DateTime.ParseExact(xn["date"].InnerText, "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
                    mail.tMaildueTime = DateTime.ParseExact(xn["duedate"].InnerText, "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
                    // Mail is keyed by its index, so two mail nodes that share an index cannot
                    // both be added.
                    HSingleton<HMng>.I.MailInfoList.Add(mail.nMailIndex, mail);

                    infoCheckCount++;
                }
                else {
                    Debug.Log("retmsg : " + xn["retmsg"].InnerText);
                }
            }
            infoReceiveCount += mailNode.Count;

            // XML의 수와 성공 수가 같으면 성공처리
            if (infoReceiveCount == infoCheckCount) {
                // If every mail node was rejected, the list stays empty and OnMailImportFail is
                // sent; if there were no mail nodes at all, the empty list is reported as success.
                HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnMailImportSuccess);
            }
            else {
                HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnMailImportFail);
            }
        }
        
    }

    /// <summary>
    /// Applies the reward state after mail is taken: heart fields plus gem from info nodes, then
    /// the skill slots, behind the usual gates.
    /// </summary>
    public static void ReceiveMailReceive(string str)
    {
        string str1 = HSingleton<DSharePrefMng>.I.AES_decrypt(str);

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(str1.Trim());
        // 정보 수신 완료 여부 체크용
        int infoCheckCount = 0;
        int infoReceiveCount = 0;

        if (xmlDoc != null) {
            XmlNodeList serverCheckNode = xmlDoc.SelectNodes("server/servercheck");
            foreach (XmlNode xn in serverCheckNode) {
                if (Convert.ToInt64(xn["ret"].InnerText) == 2) {
                    //로그인 데이터가 다르지만 같은 계정으로 추측되므로 안내해야함.
                    HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab("PopupOffset", "DQuitApplicationBtn", Vector3.zero, xn["retmsg"].InnerText, string.Empty, true, E_H_POPUPWINDOWTYPE.E_OK);
                    return;
                }
            }

            XmlNodeList overlapNode = xmlDoc.SelectNodes("server/overlap");
            foreach (XmlNode xn in overlapNode) {
                if (Convert.ToInt64(xn["ret"].InnerText) == -5) {
                    // 다른 서버에서 통신이 오고 있으면 자동으로 로그인해야함
                    HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnOverlapAccess);
                    return;
                }
            }

            XmlNodeList infoNode = xmlDoc.SelectNodes("server/info");
            foreach (XmlNode xn in infoNode) {
                if (Convert.ToInt64(xn["ret"].InnerText) > 0) {
                    // 유저 정보 저장하기
                    HSingleton<HMng>.I.UserTable.heart = Convert.ToInt32(xn["heart"].InnerText);			// 하트
                    HSingleton<HMng>.I.UserTable.hearttime = Convert.ToInt64(xn["hearttime"].InnerText);		// 하트 복구 시각
                    // gem is updated here as well as the heart fields, unlike the two heart
                    // handlers.
                    HSingleton<HMng>.I.UserTable.gem = Convert.ToInt32(xn["gem"].InnerText);		// 유료재화
                    HSingleton<HMng>.I.UserTable.heartinfinite = Convert.ToBoolean(Convert.ToByte(xn["heartinfinite"].InnerText));
                    if (xn["heartinfinitetime"].InnerText != string.Empty) {
                        HSingleton<HMng>.I.UserTable.heartinfinitetime = DateTime.ParseExact(xn["heartinfinitetime"].InnerText, "yyyyMMddHHmmss",
                                                                                             CultureInfo.InvariantCulture);		// 무제한 하트 시간 정보
                    }

                    // Stamps the receipt time, as the other heart-related handlers do.
                    HSingleton<HMng>.I.fStarCoolTime = Time.time;
                    infoCheckCount++;
                }
                else {
                    Debug.Log("retmsg : " + xn["retmsg"].InnerText);
                }
            }


            // Info nodes are added to the total before the skill section, so both sections
            // together decide the result.
            infoReceiveCount += infoNode.Count;
            // 스킬 정보 수신
            XmlNodeList skillNode = xmlDoc.SelectNodes("server/skill");
            foreach (XmlNode xn in skillNode) {
                if (Convert.ToInt64(xn["ret"].InnerText) > 0) {
                    // 스킬 정보 수신
                    HSingleton<HMng>.I.UserTable.SkillSlot[0] = Convert.ToInt32(xn["slot1"].InnerText);
                    HSingleton<HMng>.I.UserTable.SkillSlot[1] = Convert.ToInt32(xn["slot2"].InnerText);
                    HSingleton<HMng>.I.UserTable.SkillSlot[2] = Convert.ToInt32(xn["slot3"].InnerText);
                    HSingleton<HMng>.I.UserTable.SkillSlot[3] = Convert.ToInt32(xn["slot4"].InnerText);
                    HSingleton<HMng>.I.UserTable.SkillSlot[4] = Convert.ToInt32(xn["slot5"].InnerText);

                    infoCheckCount++;
                }
                else {
                    Debug.Log("retmsg : " + xn["retmsg"].InnerText);
                }
            }
            // Example: one accepted info node and one rejected skill node give 2 received and 1
            // checked, so OnMailReceiveFail is sent even though the heart and gem fields were
            // already updated.
            infoReceiveCount += skillNode.Count;

            // XML의 수와 성공 수가 같으면 성공처리
            if (infoReceiveCount == infoCheckCount) {
                HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnMailReceiveSuccess);
            }
            else {
                HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnMailReceiveFail);
            }
        }
    }

    /// <summary>
    /// Reads no data from the info nodes. A positive ret is counted as a success and anything else
    /// logs its retmsg.
    /// </summary>
    public static void ReceiveFriendInvite(string str) {
        string str1 = HSingleton<DSharePrefMng>.I.AES_decrypt(str);

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(str1.Trim());
        // 정보 수신 완료 여부 체크용
        int infoCheckCount = 0;
        int infoReceiveCount = 0;

        // When the gates pass and there are no info nodes, the result is OnFriendInviteSuccess.
        if (xmlDoc != null) {
            XmlNodeList serverCheckNode = xmlDoc.SelectNodes("server/servercheck");
            foreach (XmlNode xn in serverCheckNode) {
                if (Convert.ToInt64(xn["ret"].InnerText) == 2) {
                    //로그인 데이터가 다르지만 같은 계정으로 추측되므로 안내해야함.
                    HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab("PopupOffset", "DQuitApplicationBtn", Vector3.zero, xn["retmsg"].InnerText, string.Empty, true, E_H_POPUPWINDOWTYPE.E_OK);
                    return;
                }
            }

            XmlNodeList overlapNode = xmlDoc.SelectNodes("server/overlap");
            foreach (XmlNode xn in overlapNode) {
                if (Convert.ToInt64(xn["ret"].InnerText) == -5) {
                    // 다른 서버에서 통신이 오고 있으면 자동으로 로그인해야함
                    HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnOverlapAccess);
                    return;
                }
            }

            XmlNodeList infoNode = xmlDoc.SelectNodes("server/info");
            foreach (XmlNode xn in infoNode) {
                if (Convert.ToInt64(xn["ret"].InnerText) > 0) {
                    infoCheckCount++;
                }
                else {
                    Debug.Log("retmsg : " + xn["retmsg"].InnerText);
                }
            }
            infoReceiveCount += infoNode.Count;

            // XML의 수와 성공 수가 같으면 성공처리
            if (infoReceiveCount == infoCheckCount) {
                HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnFriendInviteSuccess);
            }
            else {
                HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnFriendInviteFail);
            }
        }
    }

    /// <summary>
    /// Unlike most handlers here, has no servercheck or overlap gate.
    /// </summary>
    public static void ReceiveWorldInfo(string str) {
        string str1 = HSingleton<DSharePrefMng>.I.AES_decrypt(str);

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(str1.Trim());
        // 정보 수신 완료 여부 체크용
        int infoCheckCount = 0;
        int infoReceiveCount = 0;

        if (xmlDoc != null) {
            XmlNodeList worldRankingNode = xmlDoc.SelectNodes("server/worldranking");
            // The ranking list is cleared first, so it holds only the entries from this reply, in
            // document order.
            HSingleton<HMng>.I.WorldRankingInfoList.Clear();
            foreach (XmlNode xn in worldRankingNode) {
                if (Convert.ToInt64(xn["ret"].InnerText) > 0) {
                    // 랭킹 정보 저장하기
                    stRankingInfo rank = new stRankingInfo();
                    // User id and character are stored as raw text, while the rank and counters
                    // are converted to int.
                    rank.sUserId = xn["user"].InnerText;
                    rank.nRank = Convert.ToInt32(xn["rank"].InnerText);
                    rank.sCharacter = xn["character"].InnerText;
                    rank.nGoldStage = Convert.ToInt32(xn["goldstage"].InnerText);
                    rank.nMission = Convert.ToInt32(xn["mission"].InnerText);
                    rank.nObject = Convert.ToInt32(xn["object"].InnerText);
                    rank.sName = xn["name"].InnerText;
                    rank.nStage = Convert.ToInt32(xn["stage"].InnerText);
                    // Entries are appended in the order the nodes appear; no sorting by rank is
                    // done here.
                    HSingleton<HMng>.I.WorldRankingInfoList.Add(rank);

                    infoCheckCount++;
                }
                else {
                    Debug.Log("retmsg : " + xn["retmsg"].InnerText);
                }
            }
            infoReceiveCount += worldRankingNode.Count;

            // myranking nodes overwrite the fields of the single MyWorldRankingInfo. With several
            // accepted nodes, the last one's values remain.
            XmlNodeList myRankingNode = xmlDoc.SelectNodes("server/myranking");
            foreach (XmlNode xn in myRankingNode) {
                if (Convert.ToInt64(xn["ret"].InnerText) > 0) {
                    HSingleton<HMng>.I.MyWorldRankingInfo.sName = xn["name"].InnerText;
                    HSingleton<HMng>.I.MyWorldRankingInfo.sUserID = xn["user"].InnerText;
                    HSingleton<HMng>.I.MyWorldRankingInfo.sCharacter = xn["character"].InnerText;
                    HSingleton<HMng>.I.MyWorldRankingInfo.nRank = Convert.ToInt32(xn["rank"].InnerText);
                    HSingleton<HMng>.I.MyWorldRankingInfo.nStage = Convert.ToInt32(xn["stage"].InnerText);
                    HSingleton<HMng>.I.MyWorldRankingInfo.nObject = Convert.ToInt32(xn["object"].InnerText);
                    HSingleton<HMng>.I.MyWorldRankingInfo.nMission = Convert.ToInt32(xn["mission"].InnerText);
                    HSingleton<HMng>.I.MyWorldRankingInfo.nGoldStage = Convert.ToInt32(xn["goldstage"].InnerText);

                    infoCheckCount++;
                }
                else {
                    Debug.Log("retmsg : " + xn["retmsg"].InnerText);
                }
            }
            infoReceiveCount += myRankingNode.Count;

            // XML의 수와 성공 수가 같으면 성공처리
            if (infoReceiveCount == infoCheckCount) {
                // The result is sent as a literal message name rather than a
                // PGameNetworkingMessage member.
                HSingleton<HEtcMng>.I.SendResponseMessage("OnWorldInfoSuccess");
            }
            else {
                HSingleton<HEtcMng>.I.SendResponseMessage("OnWorldInfoFail");
            }
        }
        // This flag is cleared after either result message, but an exception during parsing leaves
        // it unchanged.
        HSingleton<HMng>.I.bTempAskRankingFirstTimeFromServer = false;
        
    }

    /// <summary>
    /// Rebuilds the friend list from the reply, behind the usual gates, then calls
    /// RebuildingFriendInfo.
    /// </summary>
    public static void ReceiveFriendInfo(string str) {
        string str1 = HSingleton<DSharePrefMng>.I.AES_decrypt(str);

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(str1.Trim());
        // 정보 수신 완료 여부 체크용
        int infoCheckCount = 0;
        int infoReceiveCount = 0;

        if (xmlDoc != null) {
            XmlNodeList serverCheckNode = xmlDoc.SelectNodes("server/servercheck");
            foreach (XmlNode xn in serverCheckNode) {
                if (Convert.ToInt64(xn["ret"].InnerText) == 2) {
                    //로그인 데이터가 다르지만 같은 계정으로 추측되므로 안내해야함.
                    HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab("PopupOffset", "DQuitApplicationBtn", Vector3.zero, xn["retmsg"].InnerText, string.Empty, true, E_H_POPUPWINDOWTYPE.E_OK);
                    return;
                }
            }

            XmlNodeList overlapNode = xmlDoc.SelectNodes("server/overlap");
            foreach (XmlNode xn in overlapNode) {
                if (Convert.ToInt64(xn["ret"].InnerText) == -5) {
                    // 다른 서버에서 통신이 오고 있으면 자동으로 로그인해야함
                    HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnOverlapAccess);
                    return;
                }
            }

            XmlNodeList friendNode = xmlDoc.SelectNodes("server/friend");
            // Cleared after the gates, so a popup or overlap reply keeps the existing friend list.
            HSingleton<HMng>.I.UserTable.FriendData.Clear();
            foreach (XmlNode xn in friendNode) {
                if (Convert.ToInt64(xn["ret"].InnerText) > 0) {
                    // 친구 정보를 받아오기
                    PFriend pFriend = new PFriend();
                    // The positive ret value serves twice: as the acceptance test and as the
                    // friend's stored index.
                    pFriend.friendindex = Convert.ToInt64(xn["ret"].InnerText);		// 고유 번호
                    pFriend.friendfbid = xn["fbid"].InnerText;		// 페이스북 UID
                    // 클리어 된 거 수
                    pFriend.goldstage = Convert.ToInt32(xn["goldstage"].InnerText);
                    pFriend.mission =  Convert.ToInt32(xn["mission"].InnerText);
                    pFriend.object_ = Convert.ToInt32(xn["object"].InnerText);
                    pFriend.stage = Convert.ToInt32(xn["stage"].InnerText);

                    // Friends are added in document order, and rejected nodes leave no entry.
                    HSingleton<HMng>.I.UserTable.FriendData.Add(pFriend);
                    
                    infoCheckCount++;
                }
                else {
                    Debug.Log("retmsg : " + xn["retmsg"].InnerText);
                    
                }
            }
            // Runs once after the whole list is rebuilt and before the result message. It runs
            // even when some nodes were rejected, so the rebuild always sees the partial list.
            HSingleton<HMng>.I.RebuildingFriendInfo();

            // The received total is added after the rebuild. Only the counts matter for the
            // result, so this order does not change it.
            infoReceiveCount += friendNode.Count;

            // XML의 수와 성공 수가 같으면 성공처리
            if (infoReceiveCount == infoCheckCount) {
                HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnFriendInfoSuccess);
            }
            else {
                HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnFriendInfoFail);
            }
        }
    }
    /// <summary>
    /// Adds friends to the existing list without clearing it, and has no servercheck or overlap
    /// gate.
    /// </summary>
    public static void ReceiveFriendAdd(string str) {
        string str1 = HSingleton<DSharePrefMng>.I.AES_decrypt(str);
        // Writes the decrypted reply to the Unity log.
        Debug.Log("ReceiveFriendAdd" + str1);

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.LoadXml(str1.Trim());
        // 정보 수신 완료 여부 체크용
        int infoCheckCount = 0;
        int infoReceiveCount = 0;

        if (xmlDoc != null) {
            XmlNodeList friendNode = xmlDoc.SelectNodes("server/friend");
            Debug.Log("444444444444444444444");
            foreach (XmlNode xn in friendNode) {
                // A ret of -2 adds no friend, yet it is counted as a success. A reply made only of
                // such nodes therefore ends in OnFriendAddSuccess.
                if (Convert.ToInt64(xn["ret"].InnerText) == -2) {
                    Debug.Log("retmsg : " + xn["retmsg"].InnerText);
                    infoCheckCount ++;
                }
                // Friend에 추가 성공한 경우
                else if (Convert.ToInt64(xn["ret"].InnerText) > 0) {
                    PFriend pFriend = new PFriend();
                    Debug.Log("ret : " + xn["ret"].InnerText);
                    pFriend.friendindex = Convert.ToInt64(xn["ret"].InnerText);
                    Debug.Log("friendfbid : " + xn["fbid"].InnerText);
                    pFriend.friendfbid = xn["fbid"].InnerText;
                    Debug.Log("goldstage : " + xn["goldstage"].InnerText);
                    pFriend.goldstage = Convert.ToInt32(xn["goldstage"].InnerText);
                    Debug.Log("mission : " + xn["mission"].InnerText);
                    pFriend.mission = Convert.ToInt32(xn["mission"].InnerText);
                    Debug.Log("object_ : " + xn["object"].InnerText);
                    pFriend.object_ = Convert.ToInt32(xn["object"].InnerText);
                    // stage is read like the other counters but is not logged.
                    pFriend.stage = Convert.ToInt32(xn["stage"].InnerText);

                    // Appended to the existing list, so a friend who is already present is added
                    // again.
                    HSingleton<HMng>.I.UserTable.FriendData.Add(pFriend);
                    
                    infoCheckCount++;
                    Debug.Log("AddSuccess" + infoCheckCount);
                }
                else {
                    Debug.Log("retmsg : " + xn["retmsg"].InnerText);
                }
            }
            Debug.Log("33333333333333333333333");
            // Called after the appends so that derived friend data includes the new entries, even
            // when nothing was added.
            HSingleton<HMng>.I.RebuildingFriendInfo();

            Debug.Log("2222222222222222222222");
            infoReceiveCount += friendNode.Count;
            Debug.Log("111111111111111111111");
            // XML의 수와 성공 수가 같으면 성공처리
            if (infoReceiveCount == infoCheckCount) {
                Debug.Log("SUCCESS");
                HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnFriendAddSuccess);
            }
            else {
                Debug.Log("FAIL");
                HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnFriendAddFail);
            }
        }
    }
}
