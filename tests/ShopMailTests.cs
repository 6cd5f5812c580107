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
	}

	// Guest play to stage select with that many gems saved on this device (once the login has given it its key).
	static void GuestWithGems(string sServer, int nGem)
	{
		TestGame.BootToLogin(sServer);
		Player.Click("YGuestModeLoginBtn");
		Player.Frames(200);
		HSingleton<DSharePrefMng>.I.SaveData("gem", nGem.ToString());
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
