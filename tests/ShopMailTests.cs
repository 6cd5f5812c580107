using UnityEngine;
using Xunit;

// The shop and the mailbox from stage select: a character bought with gems in guest play, and the rules it rests on
// (too few gems, cash that is never paid, a mail received once).
public class ShopMailTests
{
	[Fact]
	public void AGuestBuysACharacterWithGemsAndKeepsItOnThisDevice()
	{
		GuestWithGems(TestGame.StartServer(), 100);

		BuyCharacter("Slot2Btn");

		Assert.Equal(70, HSingleton<HMng>.I.UserTable.gem);
		Assert.True(HSingleton<HMng>.I.bHaveChar[1]);
		Assert.Equal(70, HSingleton<DSharePrefMng>.I.GetIntData("gem"));
		Assert.Equal("1", HSingleton<DSharePrefMng>.I.GetStringData("havecharacter1"));
		// The popup closes on the buy, so no second touch charges again.
		Assert.Null(GameObject.Find("DCharacterBuyPopup(Clone)"));
	}

	[Fact]
	public void TooFewGemsBuyNothingAndOpenTheGemShop()
	{
		GuestWithGems(TestGame.StartServer(), 10);

		BuyCharacter("Slot2Btn");

		Assert.Equal(10, HSingleton<HMng>.I.UserTable.gem);
		Assert.False(HSingleton<HMng>.I.bHaveChar[1]);
		Assert.Equal("0", HSingleton<DSharePrefMng>.I.GetStringData("havecharacter1"));
		Assert.NotNull(GameObject.Find("MChargeMoneyPopupPrefab(Clone)"));
	}

	[Fact]
	public void ACashPurchaseIsNeverPaidSoNothingIsGranted()
	{
		GuestWithGems(TestGame.StartServer(), 10);
		Player.Click("MShopBtn");
		Player.Click("PlusSprite");

		Player.Click("MPaymentBtn4");
		Player.Frames(10);

		// The fourth pack's touch reached the billing call (its currency is noted), which answered unpaid.
		Assert.Equal(HSingleton<DValueTableMng>.I.GetCurrencyInfo(7 + 3).ToString(), HSingleton<HMng>.I.sLastBuyCurrency);
		Assert.Equal(10, HSingleton<HMng>.I.UserTable.gem);
		Assert.Equal(10, HSingleton<DSharePrefMng>.I.GetIntData("gem"));
	}

	[Fact]
	public void AMailIsReceivedOnceAndItsGemsAdded()
	{
		FacebookToStageSelect(TestGame.StartServer());
		Player.Click("DMailBtn");
		Player.Frames(10);
		int nMails = HSingleton<HMng>.I.MailInfoList.Count;
		int nGem = HSingleton<HMng>.I.UserTable.gem;

		Player.Click("MailReceiveBtn");
		Player.Frames(10);
		Assert.Equal(nGem + 10, HSingleton<HMng>.I.UserTable.gem);
		string sIndex = HSingleton<HMng>.I.LogMailInfo.nMailIndex.ToString();

		HSingleton<HEtcMng>.I.UserRequest.SendMailReceive(HSingleton<HMng>.I.UserTable.user.ToString(), sIndex);
		Player.Frames(10);
		Assert.Equal(nGem + 10, HSingleton<HMng>.I.UserTable.gem);

		Player.Click("MailExitBtn");
		Player.Frames(10);
		Assert.Equal(nMails - 1, HSingleton<HMng>.I.MailInfoList.Count);

		// With the rows' mails claimed elsewhere, the claim-all's first claim fails, ends the chain and takes the
		// loading cover off.
		Player.Click("DMailBtn");
		Player.Frames(10);
		DMailBoxPopupPrefab pPopup = (DMailBoxPopupPrefab)Object.FindObjectOfType(typeof(DMailBoxPopupPrefab));
		foreach (DMailListItemPrefab pRow in Object.FindObjectsOfType(typeof(DMailListItemPrefab)))
			HSingleton<HEtcMng>.I.UserRequest.SendMailReceive(HSingleton<HMng>.I.UserTable.user.ToString(), pRow.nListItemIndex.ToString());
		Player.Frames(10);
		Player.Click("MailReceiveAllBtn");
		Player.Frames(20);
		Assert.False(pPopup.LoadingGame.activeSelf);
	}

	[Fact]
	public void AGuestBuysSkillsAPackAndHeartsAndChoosesACharacterOnThisDevice()
	{
		GuestWithGems(TestGame.StartServer(), 100, 10, 6);

		BuyCharacter("Slot2Btn");
		Player.Click("Slot2Btn");
		Player.Click("Tap1Btn");
		Player.Click("Item3BuyBtn");
		Player.Click("Tap2Btn");
		Player.Click("SetLeftBuyBtn");
		Assert.Equal("3", GameObject.Find("SetSlot3").transform.Find("Count").GetComponent<UILabel>().text);
		Player.Click("MStarEnenoughBtn");
		Player.Click("PaymentBtnHeart");

		// Rolf 30, Haste 4, the silver pack 20 (two of each skill), five hearts 10; then a reload from this device.
		HSingleton<HEtcMng>.I.dUserRequest.SendUserInfo();
		TowerCommon.PTypes_User pUser = HSingleton<HMng>.I.UserTable;
		Assert.Equal(100 - 30 - 4 - 20 - 10, pUser.gem);
		Assert.Equal(101, pUser.character);
		Assert.Equal(new[] { 2, 2, 3, 2, 2 }, pUser.SkillSlot);
		Assert.Equal(6 + 5, pUser.heart);
	}

	[Fact]
	public void ALockedSkillCannotBeBought()
	{
		GuestWithGems(TestGame.StartServer(), 100);
		Player.Click("MShopBtn");

		Player.Click("Item1BuyBtn");

		Assert.Equal(100, HSingleton<HMng>.I.UserTable.gem);
		Assert.Equal(0, HSingleton<HMng>.I.UserTable.SkillSlot[0]);
	}

	// Guest play to stage select with that many gems, that stage reached and that many hearts saved on this device
	// (once the login has given it its key).
	static void GuestWithGems(string sServer, int nGem, int nStage = 0, int nHeart = 5)
	{
		TestGame.BootToLogin(sServer);
		Player.Click("YGuestModeLoginBtn");
		Player.Frames(200);
		HSingleton<DSharePrefMng>.I.SaveData("gem", nGem.ToString());
		HSingleton<DSharePrefMng>.I.SaveData("stage", nStage.ToString());
		HSingleton<DSharePrefMng>.I.SaveData("heart", nHeart.ToString());
		Player.Click("DGuestLoginBtn");
		Player.Frames(60);
	}

	// The character tab of the shop, that character's slot, then its gem price.
	static void BuyCharacter(string sSlot)
	{
		Player.Click("MShopBtn");
		Player.Click("Tap3Btn");
		Player.Click(sSlot);
		Player.Click("GemBuyBtn");
		Player.Frames(5);
	}

	// Facebook sign-in through the server (a new account, with its welcome and attendance mails), to stage select.
	static void FacebookToStageSelect(string sServer)
	{
		TestGame.BootToLogin(sServer);
		Player.Click("YFacebookLoginBtn");
		Player.Frames(300);
		Player.Click("MTouchScreenToStart");
		Player.Frames(90);
	}
}
