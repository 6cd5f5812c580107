/*
 * Handles decrypted XML replies from the server for shop actions: changing or buying characters,
 * buying hearts, skill slots, skill sets and gems, promotions and stage locks. Each public static
 * handler decrypts the string through DSharePrefMng, parses it, then checks in a fixed order. A
 * servercheck node with ret 2 shows a popup and stops, an overlap node with ret -5 sends
 * OnOverlapAccess and stops, and only after both are the data nodes read. Data nodes with ret
 * above zero are copied into the state held by HMng, chiefly its UserTable, while the others only
 * log retmsg. Each handler that gets this far sends one success or fail message through HEtcMng,
 * and success is sent only when every data node it read was accepted.
 */
using UnityEngine;
using System.Xml; // for reading data

using System.Globalization; 
using System.Security.Cryptography;

using TowerCommon;

/// <summary>
/// Declares no fields, and every handler is static and writes straight into HMng, so the handlers
/// are called without an instance even though the class derives from MonoBehaviour.
/// </summary>
public class PShopResponse : MonoBehaviour {
 
 /*
 * [$081001]
 * @brief   캐릭터 교체 확인
 */ 
 public static void ReceiveCharacterChange(string str)
 {  
		// $130402
		string strDecrypt 		= HSingleton<DSharePrefMng>.I.AES_decrypt(str);
		// Reads server/info nodes, copies each accepted node's character value into
		// UserTable.character, then sends OnCharacterChangeSuccess or OnCharacterChangeFail. With
		// several accepted info nodes the last one wins, since each overwrites the same field.
		XmlDocument xmlDoc 		= new XmlDocument();
		// With no resolver set, the parser does not fetch external DTDs or entities that the reply
		// might reference, so loading depends only on the decrypted string.
		xmlDoc.XmlResolver 		= null;
		// Trim strips whitespace around the decrypted text, because whitespace before an XML
		// declaration makes LoadXml throw an XmlException. Any malformed text throws the same way,
		// and then no result message is sent at all.
		xmlDoc.LoadXml(strDecrypt.Trim());       
		
		// 통신체크
    int nRetResultCnt   = 0;
    // nRetCheckCnt totals the data nodes seen and nRetResultCnt those accepted, and the outcome
    // compares the two; for example, two nodes with one rejected give 2 against 1 and a fail.
    int nRetCheckCnt    = 0;
    
    if (xmlDoc != null) {
			// servercheck is examined first so that a server-side stop condition takes precedence
			// over everything else in the reply.
			XmlNodeList xmlList	    = xmlDoc.SelectNodes("server/servercheck");
      foreach(XmlNode item in xmlList) {      
        // ret is parsed as a 64-bit integer; a node without a ret child makes item["ret"] null, so
        // the read throws and ends the handler.
        if(System.Convert.ToInt64(item["ret"].InnerText) == 2) {
            // Code 2 passes the server's retmsg and DQuitApplicationBtn to
            // CreateMessagePopupPrefab and returns before any state change or result message, so
            // listeners waiting for success or fail receive nothing.
            HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab("PopupOffset", "DQuitApplicationBtn", Vector3.zero, item["retmsg"].InnerText, string.Empty, true, E_H_POPUPWINDOWTYPE.E_OK);
            return;
        }
      }
      
      // 중복체크
      XmlNodeList xmlList2	    = xmlDoc.SelectNodes("server/overlap");      
      // overlap is checked second, after servercheck but before any data is applied, so a ret of
      // -5 leaves UserTable untouched.
      foreach(XmlNode item in xmlList2) {      
        // Code -5 sends OnOverlapAccess instead of reporting a result for the purchase.
        if(System.Convert.ToInt64(item["ret"].InnerText) == -5) {
          HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnOverlapAccess, new object[0]);		
          return;
        }
      }
      
      // 데이터 체크
      XmlNodeList xmlList3	    = xmlDoc.SelectNodes("server/info");      
      foreach(XmlNode item in xmlList3) {      
        // Only ret above zero counts as accepted; zero and negative codes fall through to the log
        // branch and still count toward the total.
        if(System.Convert.ToInt64(item["ret"].InnerText) > 0) {
          // int.Parse throws on a missing or non-numeric character value, which aborts the handler
          // before any result message is sent.
          HSingleton<HMng>.I.UserTable.character = int.Parse(item["character"].InnerText);   
          nRetResultCnt++;
        } else {
          
          // A rejected node changes no state, and its retmsg goes only to the Unity log.
          Debug.Log("retmsg : "+item["retmsg"].InnerText); // debug

        }   
      }         
      // Count is added after the loop, so the total includes rejected nodes as well as accepted
      // ones.
      nRetCheckCnt += xmlList3.Count;
      
      // With no info node at all, both counters stay 0, so the equality holds and success is sent
      // even though nothing was updated.
      if(nRetCheckCnt == nRetResultCnt) {
          HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnCharacterChangeSuccess, new object[0]);
      }
      else {
          HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnCharacterChangeFail, new object[0]);      
      }
                 
		}
 }
 
 /*
 * [$081001]
 * @brief   캐릭터 구매 확인 - 젬
 */ 
 public static void ReceiveCharacterBuy(string str)
 {  
		// $130402
		string strDecrypt 		= HSingleton<DSharePrefMng>.I.AES_decrypt(str);
		// Handles a gem-paid character purchase: info supplies the remaining gem balance and char
		// nodes mark owned characters, and both lists feed one success or fail decision over the
		// combined counts.
		XmlDocument xmlDoc 		= new XmlDocument();
		xmlDoc.XmlResolver 		= null;
		xmlDoc.LoadXml(strDecrypt.Trim());       
		
		// 통신체크
    int nRetResultCnt   = 0;
    int nRetCheckCnt    = 0;
    
    if (xmlDoc != null) {
			XmlNodeList xmlList	    = xmlDoc.SelectNodes("server/servercheck");
      foreach(XmlNode item in xmlList) {      
        if(System.Convert.ToInt64(item["ret"].InnerText) == 2) {
            HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab("PopupOffset", "DQuitApplicationBtn", Vector3.zero, item["retmsg"].InnerText, string.Empty, true, E_H_POPUPWINDOWTYPE.E_OK);
            return;
        }
      }
      
      // 중복체크
      XmlNodeList xmlList2	    = xmlDoc.SelectNodes("server/overlap");      
      foreach(XmlNode item in xmlList2) {      
        if(System.Convert.ToInt64(item["ret"].InnerText) == -5) {
          // Returns without sending OnCharacterBuyFail, so the buy flow receives only
          // OnOverlapAccess for this reply.
          HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnOverlapAccess, new object[0]);		
          return;
        }
      }
      
      // 데이터 체크
      // - 보유 다이아 정보 받기
      XmlNodeList xmlList3	    = xmlDoc.SelectNodes("server/info");      
      foreach(XmlNode item in xmlList3) {      
        if(System.Convert.ToInt64(item["ret"].InnerText) > 0) {
          // gem is replaced with the server's balance rather than reduced locally, so the client
          // mirrors whatever figure the server reports.
          HSingleton<HMng>.I.UserTable.gem     = int.Parse(item["gem"].InnerText);        
          nRetResultCnt++;
        } else {
          
          Debug.Log("retmsg : "+item["retmsg"].InnerText); // debug

        }   
      }         
      // Running total before the char nodes are added; one accepted info node gives 1 checked and
      // 1 accepted at this point.
      nRetCheckCnt += xmlList3.Count;
     
      // - 현재 보유 캐릭터 정보 받기
      XmlNodeList xmlList4	    = xmlDoc.SelectNodes("server/char");      
      foreach(XmlNode item in xmlList4) {      
        if(System.Convert.ToInt64(item["ret"].InnerText) > 0) {
          // The PCharacter only carries the parsed num for the index lookup and is not stored
          // anywhere afterwards.
          PCharacter cInfo  = new PCharacter();
          cInfo.num         = int.Parse(item["num"].InnerText);
          // GetIntentionIndexCalc turns the character number into the bHaveChar index; this path
          // can only set ownership to true, never clear it.
          HSingleton<HMng>.I.bHaveChar[HSingleton<HMng>.I.GetIntentionIndexCalc(cInfo.num)]     = true;           
          nRetResultCnt++;
        } else {
          
          Debug.Log("retmsg : "+item["retmsg"].InnerText); // debug

        }   
      }         
      // Adds the char nodes to the shared total; for example, info accepted plus one char rejected
      // gives 2 checked against 1 accepted, which sends fail while the new gem value stays
      // written.
      nRetCheckCnt += xmlList4.Count;
         
      if(nRetCheckCnt == nRetResultCnt) {
          HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnCharacterBuySuccess, new object[0]);
      }
      else {
          HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnCharacterBuyFail, new object[0]);
      }
                 
		}
 }
  
 
 /*
 * [$081001]
 * @brief   캐릭터 구매 확인 - 캐시
 */ 
 public static void ReceiveCharacterBuyCash(string str)
 {  
		// $130402
		string strDecrypt 		= HSingleton<DSharePrefMng>.I.AES_decrypt(str);
		// Cash variant of the character purchase: only server/char is read, so UserTable.gem keeps
		// its previous value.
		XmlDocument xmlDoc 		= new XmlDocument();
		xmlDoc.XmlResolver 		= null;
		xmlDoc.LoadXml(strDecrypt.Trim());       
		
		// 통신체크
    int nRetResultCnt   = 0;
    int nRetCheckCnt    = 0;
    
    if (xmlDoc != null) {
			XmlNodeList xmlList	    = xmlDoc.SelectNodes("server/servercheck");
      foreach(XmlNode item in xmlList) {      
        if(System.Convert.ToInt64(item["ret"].InnerText) == 2) {
            HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab("PopupOffset", "DQuitApplicationBtn", Vector3.zero, item["retmsg"].InnerText, string.Empty, true, E_H_POPUPWINDOWTYPE.E_OK);
            return;
        }
      }
      
      // 중복체크
      XmlNodeList xmlList2	    = xmlDoc.SelectNodes("server/overlap");      
      foreach(XmlNode item in xmlList2) {      
        if(System.Convert.ToInt64(item["ret"].InnerText) == -5) {
          HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnOverlapAccess, new object[0]);		
          return;
        }
      }
      
      // 데이터 체크
      XmlNodeList xmlList3	    = xmlDoc.SelectNodes("server/char");      
      // Each accepted char node marks one more owned character, so one reply can grant several
      // characters.
      foreach(XmlNode item in xmlList3) {      
        if(System.Convert.ToInt64(item["ret"].InnerText) > 0) {
          PCharacter cInfo  = new PCharacter();
          cInfo.num         = int.Parse(item["num"].InnerText);
          HSingleton<HMng>.I.bHaveChar[HSingleton<HMng>.I.GetIntentionIndexCalc(cInfo.num)]     = true;           
          nRetResultCnt++;
        } else {
          
          Debug.Log("retmsg : "+item["retmsg"].InnerText); // debug

        }   
      }         
      nRetCheckCnt += xmlList3.Count;
                      
      // Success needs every char node accepted, and a reply without any char node also reports
      // success.
      if(nRetCheckCnt == nRetResultCnt) {
          HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnCharacterBuyCashSuccess, new object[0]);
      }
      else {
          HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnCharacterBuyCashFail, new object[0]);
      }
                    
		}
 }
 
 /*
 * [$081001]
 * @brief   하트 구매 확인
 */  
 public static void ReceiveHeartBuy(string str)
 {  
		// $130402
		string strDecrypt 		= HSingleton<DSharePrefMng>.I.AES_decrypt(str);
		// Handles a heart purchase paid in gems: an accepted info node refreshes gem, the heart
		// count, the heart timer, the unlimited-heart flag and its end time in UserTable.
		XmlDocument xmlDoc 		= new XmlDocument();
		xmlDoc.XmlResolver 		= null;
		xmlDoc.LoadXml(strDecrypt.Trim());       
		
		// 통신체크
    int nRetResultCnt   = 0;
    int nRetCheckCnt    = 0;
    
    if (xmlDoc != null) {
			XmlNodeList xmlList	    = xmlDoc.SelectNodes("server/servercheck");
      foreach(XmlNode item in xmlList) {      
        if(System.Convert.ToInt64(item["ret"].InnerText) == 2) {
            HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab("PopupOffset", "DQuitApplicationBtn", Vector3.zero, item["retmsg"].InnerText, string.Empty, true, E_H_POPUPWINDOWTYPE.E_OK);
            return;
        }
      }
      
      // 중복체크
      XmlNodeList xmlList2	    = xmlDoc.SelectNodes("server/overlap");      
      foreach(XmlNode item in xmlList2) {      
        if(System.Convert.ToInt64(item["ret"].InnerText) == -5) {
          HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnOverlapAccess, new object[0]);		
          return;
        }
      }
      
      // 데이터 체크
      XmlNodeList xmlList3	    = xmlDoc.SelectNodes("server/info");      
      foreach(XmlNode item in xmlList3) {      
        if(System.Convert.ToInt64(item["ret"].InnerText) > 0) {
          HSingleton<HMng>.I.UserTable.gem           = int.Parse(item["gem"].InnerText);
          HSingleton<HMng>.I.UserTable.heart         = int.Parse(item["heart"].InnerText);
          // hearttime is parsed as a long, so values beyond the int range are accepted here.
          HSingleton<HMng>.I.UserTable.hearttime     = long.Parse(item["hearttime"].InnerText);
          
          // heartinfinite arrives as a number: Convert.ToByte turns "0" into 0 and "1" into 1, and
          // ToBoolean maps 0 to false and anything else to true, so "2" also counts as true. Text
          // above 255 throws OverflowException.
          HSingleton<HMng>.I.UserTable.heartinfinite = System.Convert.ToBoolean(System.Convert.ToByte(item["heartinfinite"].InnerText));    
          // An empty heartinfinitetime leaves the previous end time in place instead of failing
          // ParseExact, but the element itself must still exist.
          if(item["heartinfinitetime"].InnerText != string.Empty) {
            // The text must be exactly fourteen digits in year, month, day, hour, minute and
            // second order. The invariant culture keeps the parse independent of the device
            // locale, and the result carries DateTimeKind Unspecified.
            HSingleton<HMng>.I.UserTable.heartinfinitetime = System.DateTime.ParseExact(item["heartinfinitetime"].InnerText, "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
          }
          
          nRetResultCnt++;
        } else {
          
          Debug.Log("retmsg : "+item["retmsg"].InnerText); // debug

        }   
      }         
      nRetCheckCnt += xmlList3.Count;
      
      if(nRetCheckCnt == nRetResultCnt) {
          HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnHeartBuySuccess, new object[0]);
      }
      else {
          HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnHeartBuyFail, new object[0]);      
      }
             
		}
 }
 
 /*
 * [$081001]
 * @brief   하트 구매 확인 - 캐시
 */
 public static void ReceiveHeartBuyCash(string str)
 {  
		// $130402
		string strDecrypt 		= HSingleton<DSharePrefMng>.I.AES_decrypt(str);
		// Cash variant of the heart purchase: it reads the same heart fields as ReceiveHeartBuy
		// but reads no gem value, so UserTable.gem keeps its previous value.
		XmlDocument xmlDoc 		= new XmlDocument();
		xmlDoc.XmlResolver 		= null;
		xmlDoc.LoadXml(strDecrypt.Trim());       
		
		// 통신체크
    int nRetResultCnt   = 0;
    int nRetCheckCnt    = 0;
    
    if (xmlDoc != null) {
			XmlNodeList xmlList	    = xmlDoc.SelectNodes("server/servercheck");
      foreach(XmlNode item in xmlList) {      
        if(System.Convert.ToInt64(item["ret"].InnerText) == 2) {
            HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab("PopupOffset", "DQuitApplicationBtn", Vector3.zero, item["retmsg"].InnerText, string.Empty, true, E_H_POPUPWINDOWTYPE.E_OK);
            return;
        }
      }
      
      // 중복체크
      XmlNodeList xmlList2	    = xmlDoc.SelectNodes("server/overlap");      
      foreach(XmlNode item in xmlList2) {      
        if(System.Convert.ToInt64(item["ret"].InnerText) == -5) {
          HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnOverlapAccess, new object[0]);		
          return;
        }
      }
      
      // 데이터 체크
      XmlNodeList xmlList3	    = xmlDoc.SelectNodes("server/info");      
      foreach(XmlNode item in xmlList3) {      
        if(System.Convert.ToInt64(item["ret"].InnerText) > 0) {
          
          // heart and hearttime are written before heartinfinite is parsed, so a parse failure
          // later in the node leaves these first updates applied and ends the handler before any
          // message is sent.
          HSingleton<HMng>.I.UserTable.heart         = int.Parse(item["heart"].InnerText);
          HSingleton<HMng>.I.UserTable.hearttime     = long.Parse(item["hearttime"].InnerText);

          HSingleton<HMng>.I.UserTable.heartinfinite = System.Convert.ToBoolean(System.Convert.ToByte(item["heartinfinite"].InnerText));    
          if(item["heartinfinitetime"].InnerText != string.Empty) {
	          HSingleton<HMng>.I.UserTable.heartinfinitetime = System.DateTime.ParseExact(item["heartinfinitetime"].InnerText, "yyyyMMddHHmmss", CultureInfo.InvariantCulture) ;  
          }

          nRetResultCnt++;
        } else {
          
          Debug.Log("retmsg : "+item["retmsg"].InnerText); // debug

        }   
      }         
      nRetCheckCnt += xmlList3.Count;
      
      // Sends OnHeartBuyCashSuccess only when every info node was accepted; a rejected node leaves
      // the heart fields as they were.
      if(nRetCheckCnt == nRetResultCnt) {
          HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnHeartBuyCashSuccess, new object[0]);
      }
      else {
          HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnHeartBuyCashFail, new object[0]);
      }
             
		}
 }
 
 /*
 * [$081001]
 * @brief   스킬 슬롯 구매 확인
 */ 
 public static void ReceiveSkillBuy(string str)
 {  
		// $130402
		string strDecrypt 		= HSingleton<DSharePrefMng>.I.AES_decrypt(str);
		// Handles a skill slot purchase: info refreshes the gem balance and a skill node rewrites
		// all five entries of UserTable.SkillSlot.
		XmlDocument xmlDoc 		= new XmlDocument();
		xmlDoc.XmlResolver 		= null;
		xmlDoc.LoadXml(strDecrypt.Trim());       
		
		// 통신체크
    int nRetResultCnt   = 0;
    int nRetCheckCnt    = 0;
    
    if (xmlDoc != null) {
			XmlNodeList xmlList	    = xmlDoc.SelectNodes("server/servercheck");
      foreach(XmlNode item in xmlList) {      
        if(System.Convert.ToInt64(item["ret"].InnerText) == 2) {
            HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab("PopupOffset", "DQuitApplicationBtn", Vector3.zero, item["retmsg"].InnerText, string.Empty, true, E_H_POPUPWINDOWTYPE.E_OK);
            return;
        }
      }
      
      // 중복체크
      XmlNodeList xmlList2	    = xmlDoc.SelectNodes("server/overlap");      
      foreach(XmlNode item in xmlList2) {      
        if(System.Convert.ToInt64(item["ret"].InnerText) == -5) {
          HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnOverlapAccess, new object[0]);		
          return;
        }
      }
      
      // 데이터 체크
      // - 보유 젬 정보 확인
      XmlNodeList xmlList3	    = xmlDoc.SelectNodes("server/info");      
      foreach(XmlNode item in xmlList3) {      
        if(System.Convert.ToInt64(item["ret"].InnerText) > 0) {
          HSingleton<HMng>.I.UserTable.gem       = int.Parse(item["gem"].InnerText);        
          nRetResultCnt++;
        } else {
          
          Debug.Log("retmsg : "+item["retmsg"].InnerText); // debug

        }   
      }         
      nRetCheckCnt += xmlList3.Count;

      // - 스킬셋     
      XmlNodeList xmlList4	    = xmlDoc.SelectNodes("server/skill");      
      foreach(XmlNode item in xmlList4) {      
        if(System.Convert.ToInt64(item["ret"].InnerText) > 0) {
          // slot1 to slot5 map to indices 0 to 4. All five elements must be present, and SkillSlot
          // must hold at least five entries, or the write throws.
          HSingleton<HMng>.I.UserTable.SkillSlot[0]      = int.Parse(item["slot1"].InnerText);        
          HSingleton<HMng>.I.UserTable.SkillSlot[1]      = int.Parse(item["slot2"].InnerText);        
          HSingleton<HMng>.I.UserTable.SkillSlot[2]      = int.Parse(item["slot3"].InnerText);        
          HSingleton<HMng>.I.UserTable.SkillSlot[3]      = int.Parse(item["slot4"].InnerText);        
          HSingleton<HMng>.I.UserTable.SkillSlot[4]      = int.Parse(item["slot5"].InnerText);        
          nRetResultCnt++;
        } else {
          
          Debug.Log("retmsg : "+item["retmsg"].InnerText); // debug

        }   
      }         
      // Both lists share one total, so success needs every info node and every skill node
      // accepted.
      nRetCheckCnt += xmlList4.Count;

      if(nRetCheckCnt == nRetResultCnt) {
          HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnSkillBuySuccess, new object[0]);
      }
      else {
          HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnSkillBuyFail, new object[0]);
      }
                 
		}
 }
 
 /*
 * [$081001]
 * @brief   스킬셋트 구매 확인
 */
 public static void ReceiveSkillSetBuy(string str)
 {  
		// $130402
		string strDecrypt 		= HSingleton<DSharePrefMng>.I.AES_decrypt(str);
		// Follows the same steps as ReceiveSkillBuy, reading info for gem and skill for the five
		// slots, and differs only in sending OnSkillSetBuySuccess or OnSkillSetBuyFail.
		XmlDocument xmlDoc 		= new XmlDocument();
		xmlDoc.XmlResolver 		= null;
		xmlDoc.LoadXml(strDecrypt.Trim());       
		
		// 통신체크
    int nRetResultCnt   = 0;
    int nRetCheckCnt    = 0;
    
    if (xmlDoc != null) {
			XmlNodeList xmlList	    = xmlDoc.SelectNodes("server/servercheck");
      foreach(XmlNode item in xmlList) {      
        if(System.Convert.ToInt64(item["ret"].InnerText) == 2) {
            HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab("PopupOffset", "DQuitApplicationBtn", Vector3.zero, item["retmsg"].InnerText, string.Empty, true, E_H_POPUPWINDOWTYPE.E_OK);
            return;
        }
      }
      
      // 중복체크
      XmlNodeList xmlList2	    = xmlDoc.SelectNodes("server/overlap");      
      foreach(XmlNode item in xmlList2) {      
        if(System.Convert.ToInt64(item["ret"].InnerText) == -5) {
          HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnOverlapAccess, new object[0]);		
          return;
        }
      }
      
      // 데이터 체크
      // - 보유 다이아 정보
      XmlNodeList xmlList3	    = xmlDoc.SelectNodes("server/info");      
      foreach(XmlNode item in xmlList3) {      
        if(System.Convert.ToInt64(item["ret"].InnerText) > 0) {
          HSingleton<HMng>.I.UserTable.gem       = int.Parse(item["gem"].InnerText);        
          nRetResultCnt++;
        } else {
          
          Debug.Log("retmsg : "+item["retmsg"].InnerText); // debug

        }   
      }      
      nRetCheckCnt += xmlList3.Count;
      
      // - 스킬셋     
      XmlNodeList xmlList4	    = xmlDoc.SelectNodes("server/skill");      
      foreach(XmlNode item in xmlList4) {      
        if(System.Convert.ToInt64(item["ret"].InnerText) > 0) {
          // An accepted skill node overwrites all five slots together, and there is no path here
          // that updates a single slot on its own.
          HSingleton<HMng>.I.UserTable.SkillSlot[0]      = int.Parse(item["slot1"].InnerText);        
          HSingleton<HMng>.I.UserTable.SkillSlot[1]      = int.Parse(item["slot2"].InnerText);        
          HSingleton<HMng>.I.UserTable.SkillSlot[2]      = int.Parse(item["slot3"].InnerText);        
          HSingleton<HMng>.I.UserTable.SkillSlot[3]      = int.Parse(item["slot4"].InnerText);        
          HSingleton<HMng>.I.UserTable.SkillSlot[4]      = int.Parse(item["slot5"].InnerText);        
          nRetResultCnt++;
        } else {
          
          Debug.Log("retmsg : "+item["retmsg"].InnerText); // debug

        }   
      }         
      nRetCheckCnt += xmlList4.Count;
      
      if(nRetCheckCnt == nRetResultCnt) {
          HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnSkillSetBuySuccess, new object[0]);
      }
      else {
          HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnSkillSetBuyFail, new object[0]);
      }
             
		}
 }
 
 /*
 * [$081001]
 * @brief  젬 구매 확인
 */
 public static void ReceiveGemBuy(string str)
 {  
		// $130402
		string strDecrypt 		= HSingleton<DSharePrefMng>.I.AES_decrypt(str);
		// Handles a gem purchase: only server/info is read, and an accepted node replaces
		// UserTable.gem with the server's figure.
		XmlDocument xmlDoc 		= new XmlDocument();
		xmlDoc.XmlResolver 		= null;
		xmlDoc.LoadXml(strDecrypt.Trim());       
		
		// 통신체크
    int nRetResultCnt   = 0;
    int nRetCheckCnt    = 0;
    
    if (xmlDoc != null) {
			XmlNodeList xmlList	    = xmlDoc.SelectNodes("server/servercheck");
      foreach(XmlNode item in xmlList) {      
        if(System.Convert.ToInt64(item["ret"].InnerText) == 2) {
            HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab("PopupOffset", "DQuitApplicationBtn", Vector3.zero, item["retmsg"].InnerText, string.Empty, true, E_H_POPUPWINDOWTYPE.E_OK);
            return;
        }
      }
      
      // 중복체크
      XmlNodeList xmlList2	    = xmlDoc.SelectNodes("server/overlap");      
      foreach(XmlNode item in xmlList2) {      
        if(System.Convert.ToInt64(item["ret"].InnerText) == -5) {
          HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnOverlapAccess, new object[0]);		
          return;
        }
      }
      
      // 데이터 체크
      XmlNodeList xmlList3	    = xmlDoc.SelectNodes("server/info");      
      foreach(XmlNode item in xmlList3) {      
        if(System.Convert.ToInt64(item["ret"].InnerText) > 0) {
          HSingleton<HMng>.I.UserTable.gem       = int.Parse(item["gem"].InnerText);        
          nRetResultCnt++;
        } else {
          
          Debug.Log("retmsg : "+item["retmsg"].InnerText); // debug

        }   
      }      
      nRetCheckCnt += xmlList3.Count;
      
      // A reply whose only info node has ret 0 gives 1 checked against 0 accepted, so OnGemBuyFail
      // is sent and gem keeps its old value.
      if(nRetCheckCnt == nRetResultCnt) {
          HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnGemBuySuccess, new object[0]);
      }
      else {
          HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnGemBuyFail, new object[0]);
      } 
                 
		}
 }
 
 /*
 * [$081001]
 * @brief   프로모션 확인
 */
 public static void ReceivePromotion(string str)
 {  
		// $130402
		string strDecrypt 		= HSingleton<DSharePrefMng>.I.AES_decrypt(str);
		// Applies a promotion reply: info refreshes gem and every heart field and restarts
		// fStarCoolTime, while skill nodes rewrite the five skill slots, all under one shared
		// count.
		XmlDocument xmlDoc 		= new XmlDocument();
		xmlDoc.XmlResolver 		= null;
		xmlDoc.LoadXml(strDecrypt.Trim());       
		
		// 통신체크
    int nRetResultCnt   = 0;
    int nRetCheckCnt    = 0;
    
    if (xmlDoc != null) {
			XmlNodeList xmlList	    = xmlDoc.SelectNodes("server/servercheck");
      foreach(XmlNode item in xmlList) {      
        if(System.Convert.ToInt64(item["ret"].InnerText) == 2) {
            HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab("PopupOffset", "DQuitApplicationBtn", Vector3.zero, item["retmsg"].InnerText, string.Empty, true, E_H_POPUPWINDOWTYPE.E_OK);
            return;
        }
      }
      
      // 중복체크
      XmlNodeList xmlList2	    = xmlDoc.SelectNodes("server/overlap");      
      foreach(XmlNode item in xmlList2) {      
        if(System.Convert.ToInt64(item["ret"].InnerText) == -5) {
          HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnOverlapAccess, new object[0]);		
          return;
        }
      }
      
      // 데이터 체크
      // - 보유 잔여 코인 정보 확인
      XmlNodeList xmlList3	    = xmlDoc.SelectNodes("server/info");      
      foreach(XmlNode item in xmlList3) {      
        if(System.Convert.ToInt64(item["ret"].InnerText) > 0) {
          HSingleton<HMng>.I.UserTable.gem           = int.Parse(item["gem"].InnerText);  
          
          HSingleton<HMng>.I.UserTable.heart         = int.Parse(item["heart"].InnerText);
          HSingleton<HMng>.I.UserTable.hearttime     = long.Parse(item["hearttime"].InnerText);
          
          HSingleton<HMng>.I.UserTable.heartinfinite = System.Convert.ToBoolean(System.Convert.ToByte(item["heartinfinite"].InnerText));    
          if(item["heartinfinitetime"].InnerText != string.Empty) {
            HSingleton<HMng>.I.UserTable.heartinfinitetime = System.DateTime.ParseExact(item["heartinfinitetime"].InnerText, "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
          }
          
          // Stores the current Time.time, which is seconds since startup, in fStarCoolTime, and
          // does so only when an info node is accepted.
          HSingleton<HMng>.I.fStarCoolTime                   = Time.time;   
                                  
          nRetResultCnt++;
        } else {
          
          Debug.Log("retmsg : "+item["retmsg"].InnerText); // debug

        }   
      }         
      nRetCheckCnt += xmlList3.Count;

      // - 스킬셋     
      XmlNodeList xmlList4	    = xmlDoc.SelectNodes("server/skill");      
      foreach(XmlNode item in xmlList4) {      
        if(System.Convert.ToInt64(item["ret"].InnerText) > 0) {
          HSingleton<HMng>.I.UserTable.SkillSlot[0]      = int.Parse(item["slot1"].InnerText);        
          HSingleton<HMng>.I.UserTable.SkillSlot[1]      = int.Parse(item["slot2"].InnerText);        
          HSingleton<HMng>.I.UserTable.SkillSlot[2]      = int.Parse(item["slot3"].InnerText);        
          HSingleton<HMng>.I.UserTable.SkillSlot[3]      = int.Parse(item["slot4"].InnerText);        
          HSingleton<HMng>.I.UserTable.SkillSlot[4]      = int.Parse(item["slot5"].InnerText);        
          nRetResultCnt++;
        } else {
          
          Debug.Log("retmsg : "+item["retmsg"].InnerText); // debug

        }   
      }         
      // Combines info and skill counts; for example, one accepted info node and one rejected skill
      // node give 2 against 1, so fail is sent after the heart and gem values were already
      // written.
      nRetCheckCnt += xmlList4.Count;
      
      if(nRetCheckCnt == nRetResultCnt) {
          HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnPromotionSuccess, new object[0]);
      }
      else {
          HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnPromotionFail, new object[0]);
      }
      
		}
 }
 
 /*
 * [$081001]
 * @brief   스테이지 잠금 구매 확인
 */
 public static void ReceiveStagelockBuyCash(string str)
 {  
		// $130402
		string strDecrypt 		= HSingleton<DSharePrefMng>.I.AES_decrypt(str);
		// Handles a cash stage-lock purchase: an accepted server/stage node rewrites four
		// stagelock counters in UserTable.AchieveData.
		XmlDocument xmlDoc 		= new XmlDocument();
		xmlDoc.XmlResolver 		= null;
		xmlDoc.LoadXml(strDecrypt.Trim());       
		
		// 통신체크
    int nRetResultCnt   = 0;
    int nRetCheckCnt    = 0;
    
    if (xmlDoc != null) {
			XmlNodeList xmlList	    = xmlDoc.SelectNodes("server/servercheck");
      foreach(XmlNode item in xmlList) {      
        if(System.Convert.ToInt64(item["ret"].InnerText) == 2) {
            HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab("PopupOffset", "DQuitApplicationBtn", Vector3.zero, item["retmsg"].InnerText, string.Empty, true, E_H_POPUPWINDOWTYPE.E_OK);
            return;
        }
      }
      
      // 중복체크
      XmlNodeList xmlList2	    = xmlDoc.SelectNodes("server/overlap");      
      foreach(XmlNode item in xmlList2) {      
        if(System.Convert.ToInt64(item["ret"].InnerText) == -5) {
          HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnOverlapAccess, new object[0]);		
          return;
        }
      }
      
      // 데이터 체크
      XmlNodeList xmlList3	    = xmlDoc.SelectNodes("server/stage");      
      foreach(XmlNode item in xmlList3) {      
        if(System.Convert.ToInt64(item["ret"].InnerText) > 0) {
          // The four values are parsed in order, so a missing later element leaves the earlier
          // ones written and stops the handler before any result message.
          HSingleton<HMng>.I.UserTable.AchieveData.stagelock30   = int.Parse(item["stagelock30"].InnerText);  
          HSingleton<HMng>.I.UserTable.AchieveData.stagelock50   = int.Parse(item["stagelock50"].InnerText);  
          HSingleton<HMng>.I.UserTable.AchieveData.stagelock65   = int.Parse(item["stagelock65"].InnerText);                   
          HSingleton<HMng>.I.UserTable.AchieveData.stagelock80   = int.Parse(item["stagelock80"].InnerText);                   
          nRetResultCnt++;
        } else {
          
          Debug.Log("retmsg : "+item["retmsg"].InnerText); // debug

        }   
      }         
      nRetCheckCnt += xmlList3.Count;
      
      // With no stage node, both counters stay 0, so success is reported while AchieveData stays
      // unchanged.
      if(nRetCheckCnt == nRetResultCnt) {
          HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnStageLockBuyCashSuccess, new object[0]);
      }
      else {
          HSingleton<HEtcMng>.I.SendResponseMessage(PGameNetworkingMessage.OnStageLockBuyCashFail, new object[0]);
      }
                 
		}
 }
}
