/*
 * Applies shop purchases and the character choice to the in-memory user table, deducting gems at
 * prices read from the value table and saving each changed value to preferences. Prices and counts
 * for characters, skills and skill sets are found by stepping from a base enum entry by the item's
 * index times the entries per item. Only the promotion request goes out over the network,
 * encrypted, and its reply is handled by a response callback.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using JsonFx.Json;
using System.Security.Cryptography;
using TowerCommon;

public class DShopRequest : MonoBehaviour
{
	public string url_Path = string.Empty;

	public void SendCharacterChange(string num)
	{
		HSingleton< HMng >.I.UserTable.character = int.Parse(num);
		HSingleton< DSharePrefMng >.I.SaveData( "character", HSingleton< HMng >.I.UserTable.character.ToString() );
	}
	
	/// <summary>
	/// Each character has four entries from E_D_CARROT_1_PRICE, so its price is four steps per
	/// character index.
	/// </summary>
	public void SendCharacterBuy(string num)
	{
		int indexcalc = HSingleton< HMng >.I.GetIntentionIndexCalc(int.Parse(num));
		HSingleton< HMng >.I.UserTable.gem -= HSingleton<DValueTableMng>.I.GetCharacterInfo(E_D_CHARACTER_INFO.E_D_CARROT_1_PRICE + indexcalc * 4);

		HSingleton< DSharePrefMng >.I.SaveData( "gem", HSingleton< HMng >.I.UserTable.gem.ToString() );
		HSingleton< HMng >.I.bHaveChar[indexcalc] = true;
		// Ownership keys are numbered from index 0, unlike the skill slot keys, which start at
		// slot1.
		HSingleton< DSharePrefMng >.I.SaveData( "havecharacter"+indexcalc, "1" );

	}
	
	public void SendHeartBuy(string user)
	{
		HSingleton< HMng >.I.UserTable.gem -= HSingleton<DValueTableMng>.I.GetShopInfo(E_D_SHOP_INFO.E_D_HEARTBUY_1_PRICE);
		HSingleton< HMng >.I.UserTable.heart += HSingleton<DValueTableMng>.I.GetShopInfo(E_D_SHOP_INFO.E_D_HEARTBUY_1_COUNT);
		
		HSingleton< DSharePrefMng >.I.SaveData( "gem", HSingleton< HMng >.I.UserTable.gem.ToString() );
		HSingleton< DSharePrefMng >.I.SaveData( "heart", HSingleton< HMng >.I.UserTable.heart.ToString() );
		
		// At 5 or more hearts no refill is pending, so both timer keys are saved as "0". Below 5
		// the countdown restarts from HeartTime at the new count and is stamped with the current
		// time.
		if(HSingleton< HMng >.I.UserTable.heart >= 5)
		{
			HSingleton< DSharePrefMng >.I.SaveData( "hearttime", "0" );
			HSingleton< DSharePrefMng >.I.SaveData( "hearttimetemp", "0" );
		}
		else
		{
			int hearttime = 0;
			hearttime = HSingleton< HMng >.I.HeartTime[HSingleton< HMng >.I.UserTable.heart];
			
			HSingleton< DSharePrefMng >.I.SaveData( "hearttime", hearttime.ToString() );
			HSingleton< HMng >.I.UserTable.hearttime = hearttime;
			HSingleton< DSharePrefMng >.I.SaveData( "hearttimetemp", DateTime.Now.ToString() );
		}
	}

	public void SendSkillBuy(string user, string num)
	{
		int indexcalc = HSingleton< HMng >.I.GetIntentionIndexCalc(int.Parse(num));
		// Each skill has a price and an unlock stage from E_D_SKILL1_ITEM_BUY_MONEY, so its price is two
		// steps per skill index.
		HSingleton< HMng >.I.UserTable.gem -= HSingleton< DValueTableMng >.I.GetStageInfo(E_D_STAGE_INFO.E_D_SKILL1_ITEM_BUY_MONEY + indexcalc * 2);
		// One charge is added to the slot at the computed index, and its key is saved 1-based as
		// slot(index+1).
		HSingleton< HMng >.I.UserTable.SkillSlot[indexcalc] ++;
		
		HSingleton< DSharePrefMng >.I.SaveData( "gem", HSingleton< HMng >.I.UserTable.gem.ToString() );
		HSingleton< DSharePrefMng >.I.SaveData("slot"+(indexcalc+1), HSingleton< HMng >.I.UserTable.SkillSlot[indexcalc].ToString());
	}

	public void SendSkillSetBuy(string user, string num)
	{
		// The packs are skill numbers 50 and 51. Each set spans 6 consecutive shop enum entries, so
		// the second reads PRICE + 6, THUNDER_CNT + 6, and so on for the other counts.
		int indexcalc = HSingleton< HMng >.I.GetIntentionIndexCalc(int.Parse(num)) - 50;
		HSingleton< HMng >.I.UserTable.gem -= HSingleton<DValueTableMng>.I.GetShopInfo(E_D_SHOP_INFO.E_D_SKILL_SET_1_PRICE + indexcalc*6);
		// Slots 0 to 4 receive the set's thunder, heal, haste, freeze and slow counts, in that
		// order.
		HSingleton< HMng >.I.UserTable.SkillSlot[0] += HSingleton<DValueTableMng>.I.GetShopInfo(E_D_SHOP_INFO.E_D_SKILL_SET_1_THUNDER_CNT + indexcalc*6); 
		HSingleton< HMng >.I.UserTable.SkillSlot[1] += HSingleton<DValueTableMng>.I.GetShopInfo(E_D_SHOP_INFO.E_D_SKILL_SET_1_HEAL_CNT + indexcalc*6);
		HSingleton< HMng >.I.UserTable.SkillSlot[2] += HSingleton<DValueTableMng>.I.GetShopInfo(E_D_SHOP_INFO.E_D_SKILL_SET_1_HASTE_CNT + indexcalc*6);
		HSingleton< HMng >.I.UserTable.SkillSlot[3] += HSingleton<DValueTableMng>.I.GetShopInfo(E_D_SHOP_INFO.E_D_SKILL_SET_1_FREEZE_CNT + indexcalc*6);
		HSingleton< HMng >.I.UserTable.SkillSlot[4] += HSingleton<DValueTableMng>.I.GetShopInfo(E_D_SHOP_INFO.E_D_SKILL_SET_1_SLOW_CNT + indexcalc*6);

		HSingleton< DSharePrefMng >.I.SaveData( "gem", HSingleton< HMng >.I.UserTable.gem.ToString() );
		// All five slots change, so all five keys are saved.
		for(int i = 0; i < 5; i++)
		{
			HSingleton< DSharePrefMng >.I.SaveData("slot"+(i+1), HSingleton< HMng >.I.UserTable.SkillSlot[i].ToString());
		}
	}
	
	public void SendPromotion(string user)
	{
		// The parameters are encrypted into one payload by AES_encrypt. The reply goes to
		// PShopResponse.ReceivePromotion, and "OnPromotion" is passed along with it.
		Dictionary<string, string> param = new Dictionary<string, string>();						
		param.Add("user", user);
		param.Add("deviceid", HSingleton<HMng>.I.GetDeviceId());			
		param.Add("fbid", HSingleton< HMng >.I.sFbId);
		
		HSingleton<DNetworkMng>.I.SendData( HSingleton< DSharePrefMng >.I.AES_encrypt(param), "shop/promotion_buy.php", "OnPromotion", new ReceiveData( PShopResponse.ReceivePromotion ), true );
		// The dictionary is cleared after SendData returns, and the payload sent was already built
		// from it by the encryption call.
		param.Clear();
	}
}
