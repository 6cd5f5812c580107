/*
 * Builds shop requests for the server: character change and purchases of characters, hearts,
 * skills, skill sets, gems, a promotion and stage unlocks. Each public method fills a string
 * dictionary with the caller's user value, an optional item number, and the device id and fbid
 * read from the HMng singleton. It hands that dictionary to DSharePrefMng's AES_encrypt and passes
 * the result to DNetworkMng.SendData with a shop script path, an event name and a PShopResponse
 * callback. The character and skill purchase methods also record the requested number on HMng
 * before sending, leaving it there as shared state.
 */
using System.Collections.Generic;
using UnityEngine;

using System.IO;
using JsonFx.Json;

/// <summary>
/// No method reads a field of this class; each call builds its own dictionary, so the methods can
/// be called in any order.
/// </summary>
public class PShopRequest : MonoBehaviour
{
	//Post Url Path get, PHP 파일이 있는 url path.
	public string url_Path = string.Empty;

    /// <summary>
    /// Sends the character change.
    /// </summary>
    /// <param name="user">User.</param>
    /// <param name="num">Num.</param>
	public void SendCharacterChange(string user, string num)
	{
		// Keys are fixed literals, so Dictionary.Add never meets a duplicate here, while a null
		// argument is still accepted as a value and goes into the request as null.
		Dictionary<string, string> values = new Dictionary<string, string> ();
		values.Add ("user", user);
		values.Add ("num", num);
		// Device id and fbid are taken from HMng at the moment of the call rather than from
		// parameters, so whatever HMng holds then is what gets sent.
		values.Add ("deviceid", HSingleton<HMng>.I.GetDeviceId ());
		values.Add ("fbid", HSingleton<HMng>.I.sFbId);

		// The plain dictionary is never passed to SendData; only the output of AES_encrypt is,
		// together with the script path, the event name string and the PShopResponse handler
		// wrapped as a ReceiveData delegate.
		HSingleton<DNetworkMng>.I.SendData(HSingleton<DSharePrefMng>.I.AES_encrypt(values), "shop/character_change.php", "OnCharacterChange", new ReceiveData(PShopResponse.ReceiveCharacterChange), true);
		// Cleared only after SendData has returned, so the encryption call has already been given
		// all four entries.
		values.Clear ();
	}


	/// <summary>
	/// Sends the character buy.
	/// </summary>
	/// <param name="user">User.</param>
	/// <param name="num">Num.</param>
    public void SendCharacterBuy(string user, string num)
    {
      	Dictionary<string, string> values = new Dictionary<string, string> ();
		values.Add ("user", user);
		values.Add ("num", num);

	    // Stored before the request is even built, so sLastBuyCharacter holds the requested number
	    // regardless of how the purchase turns out.
	    HSingleton<HMng>.I.sLastBuyCharacter = num;
		values.Add ("deviceid", HSingleton<HMng>.I.GetDeviceId());
		values.Add ("fbid", HSingleton<HMng>.I.sFbId);

		HSingleton<DNetworkMng>.I.SendData(HSingleton<DSharePrefMng>.I.AES_encrypt(values), "shop/shop_character_buy.php", "OnCharacterBuy", new ReceiveData(PShopResponse.ReceiveCharacterBuy), true);
		values.Clear ();
    }

	/// <summary>
	/// Sends the character buy cash.
	/// </summary>
	/// <param name="user">User.</param>
	public void SendCharacterBuyCash(string user)
	{
		// Cash purchases carry no item number: only user, device id and fbid, three entries in
		// all.
		Dictionary<string, string> values = new Dictionary<string, string> ();
		values.Add ("user", user);

		values.Add ("deviceid", HSingleton<HMng>.I.GetDeviceId());
		values.Add ("fbid", HSingleton<HMng>.I.sFbId);

		HSingleton<DNetworkMng>.I.SendData(HSingleton<DSharePrefMng>.I.AES_encrypt(values), "shop/shop_character_buy_cash.php", "OnCharacterBuyCash", new ReceiveData(PShopResponse.ReceiveCharacterBuyCash), true);
		values.Clear ();
	}
	/// <summary>
	/// Sends the heart buy.
	/// </summary>
	/// <param name="user">User.</param>
	public void SendHeartBuy(string user)
    {
		Dictionary<string, string> values = new Dictionary<string, string> ();
		values.Add ("user", user);

		values.Add ("deviceid", HSingleton<HMng>.I.GetDeviceId());
		values.Add ("fbid", HSingleton<HMng>.I.sFbId);

		HSingleton<DNetworkMng>.I.SendData(HSingleton<DSharePrefMng>.I.AES_encrypt(values), "shop/shop_heart_buy.php", "OnHeartBuy", new ReceiveData(PShopResponse.ReceiveHeartBuy), true);
		values.Clear ();
	}


	/// <summary>
	/// Sends the heart buy cash.
	/// </summary>
	/// <param name="user">User.</param>
    public void SendHeartBuyCash(string user)
    {
		Dictionary<string, string> values = new Dictionary<string, string> ();
		values.Add ("user", user);

		values.Add ("deviceid", HSingleton<HMng>.I.GetDeviceId());
		values.Add ("fbid", HSingleton<HMng>.I.sFbId);

		HSingleton<DNetworkMng>.I.SendData(HSingleton<DSharePrefMng>.I.AES_encrypt(values), "shop/shop_heart_buy_cash.php", "OnHeartBuyCash", new ReceiveData(PShopResponse.ReceiveHeartBuyCash), true);
		values.Clear ();
	}

	/// <summary>
	/// Sends the skill buy.
	/// </summary>
	/// <param name="user">User.</param>
	/// <param name="num">Num.</param>
    public void SendSkillBuy(string user, string num)
    {
       	Dictionary<string, string> values = new Dictionary<string, string> ();
		values.Add ("user", user);
		values.Add ("num", num);

        // sLastBuySkill is shared with SendSkillSetBuy, so whichever runs last wins, e.g.
        // SendSkillBuy("u","3") then SendSkillSetBuy("u","5") leaves "5".
        HSingleton<HMng>.I.sLastBuySkill = num;
		values.Add ("deviceid", HSingleton<HMng>.I.GetDeviceId());
		values.Add ("fbid", HSingleton<HMng>.I.sFbId);

		HSingleton<DNetworkMng>.I.SendData(HSingleton<DSharePrefMng>.I.AES_encrypt(values), "shop/shop_skill_buy.php", "OnSkillBuy", new ReceiveData(PShopResponse.ReceiveSkillBuy), true);
		values.Clear ();
	}

	/// <summary>
	/// Sends the skill set buy.
	/// </summary>
	/// <param name="user"></param>
	/// <param name="num"></param>
	public void SendSkillSetBuy(string user, string num)
	{
		Dictionary<string, string> values  =  new Dictionary<string, string> ();
		values.Add ("user", user);
		values.Add ("num", num);

		// Same field as SendSkillBuy, so a set purchase overwrites any single skill number
		// recorded earlier.
		HSingleton<HMng>.I.sLastBuySkill = num;
		values.Add ("deviceid", HSingleton<HMng>.I.GetDeviceId());
		values.Add ("fbid", HSingleton<HMng>.I.sFbId);

		HSingleton<DNetworkMng>.I.SendData(HSingleton<DSharePrefMng>.I.AES_encrypt(values), "shop/shop_skill_set_buy.php", "OnSkillSetBuy", new ReceiveData(PShopResponse.ReceiveSkillSetBuy), true);
		values.Clear ();
	}

    /// <summary>
    /// Sends the gem buy.
    /// </summary>
    /// <param name="user">User.</param>
    public void SendGemBuy(string user)
    {
		Dictionary<string, string> values = new Dictionary<string, string> ();
		values.Add ("user", user);

		values.Add ("deviceid", HSingleton<HMng>.I.GetDeviceId());
		values.Add ("fbid", HSingleton<HMng>.I.sFbId);

		// Like the heart and promotion requests, this sends only user, device id and fbid; the
		// script path and handler alone distinguish it.
		HSingleton<DNetworkMng>.I.SendData(HSingleton<DSharePrefMng>.I.AES_encrypt(values), "shop/shop_gem_buy.php", "OnGemBuy", new ReceiveData(PShopResponse.ReceiveGemBuy), true);
		values.Clear ();
	}

	/// <summary>
	/// Sends the promotion.
	/// </summary>
    public void SendPromotion(string user)
    {
		Dictionary<string, string> values = new Dictionary<string, string> ();
		values.Add ("user", user);

		values.Add ("deviceid", HSingleton<HMng>.I.GetDeviceId());
		values.Add ("fbid", HSingleton<HMng>.I.sFbId);

		// This script lives under shop/ without the shop_ prefix the other purchase scripts use,
		// so the path cannot be built from the event name.
		HSingleton<DNetworkMng>.I.SendData(HSingleton<DSharePrefMng>.I.AES_encrypt(values), "shop/promotion_buy.php", "OnPromotion", new ReceiveData(PShopResponse.ReceivePromotion), true);
		values.Clear ();
	}

	/// <summary>
	/// Sends the stage lock buy cash.
	/// </summary>
	/// <param name="user">User.</param>
    public void SendStageLockBuyCash(string user)
    {
		Dictionary<string, string> values = new Dictionary<string, string> ();
		values.Add ("user", user);

		values.Add ("deviceid", HSingleton<HMng>.I.GetDeviceId());
		values.Add ("fbid", HSingleton<HMng>.I.sFbId);

		// Same three-entry pattern; the only per-call input is the user value, with the path,
		// event name and handler fixed.
		HSingleton<DNetworkMng>.I.SendData(HSingleton<DSharePrefMng>.I.AES_encrypt(values), "shop/shop_stage_lock_buy_cash.php", "OnStageLockBuyCash", new ReceiveData(PShopResponse.ReceiveStagelockBuyCash), true);
		values.Clear ();
    }
}
