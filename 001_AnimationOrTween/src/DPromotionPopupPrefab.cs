/*
 * Fills a promotion popup from the menu scene manager's promotion arrays, all indexed by the same
 * nPromotionValue. That index must be valid for every array read in Start. Update rewrites the
 * remaining-time text each frame. The pay button starts a purchase whose amount comes from
 * GetIntentionCalc and whose currency entry is offset by the same index.
 */
using UnityEngine;

public class DPromotionPopupPrefab : MonoBehaviour 
{
	public UISprite			IconSPrite;
	public UISprite			PackNameSprite;

	public UILabel			PromotionTimeLabel;

	public UILabel			PCSLabel;
	public UILabel			PayLabel;
	public UILabel			BasicPayLabel;

	public UILabel			CommentLabel;
	public Animation		TouchAni			= null;
	// Use this for initialization
	void Start () 
	{
		PayLabel.text		= HSingletonScene<HMenuSceneMng>.I.sPromotionPay[HSingletonScene<HMenuSceneMng>.I.nPromotionValue];
		BasicPayLabel.text	= HSingletonScene<HMenuSceneMng>.I.sPromotionBasicPay[HSingletonScene<HMenuSceneMng>.I.nPromotionValue];

		CommentLabel.text	= HSingletonScene<HMenuSceneMng>.I.sPromotionPCS[HSingletonScene<HMenuSceneMng>.I.nPromotionValue];

		// Promotion 0 uses a small comment font of 26; every other promotion uses 64.
		if(HSingletonScene<HMenuSceneMng>.I.nPromotionValue == 0)
		{
			CommentLabel.fontSize	= 26;
		}
		else
		{
			CommentLabel.fontSize	= 64;
		}

		IconSPrite.spriteName = HSingletonScene<HMenuSceneMng>.I.sPromotionItemSprite[HSingletonScene<HMenuSceneMng>.I.nPromotionValue];
		// Free aspect lets MakePixelPerfect size the widget to the sprite's own pixels. Switching
		// to BasedOnHeight and then setting the height to 110 rescales the width in proportion.
		// For example, a 220×100 sprite becomes 242×110.
		IconSPrite.keepAspectRatio	= UIWidget.AspectRatioSource.Free;
		IconSPrite.MakePixelPerfect();
		IconSPrite.keepAspectRatio	= UIWidget.AspectRatioSource.BasedOnHeight;
		IconSPrite.height			= 110;

		// The same pixel-perfect-then-resize sequence as the icon, here fixed to an 18-pixel
		// height.
		PackNameSprite.spriteName = HSingletonScene<HMenuSceneMng>.I.sPromotionItem[HSingletonScene<HMenuSceneMng>.I.nPromotionValue];
		PackNameSprite.keepAspectRatio	= UIWidget.AspectRatioSource.Free;
		PackNameSprite.MakePixelPerfect();
		PackNameSprite.keepAspectRatio	= UIWidget.AspectRatioSource.BasedOnHeight;
		PackNameSprite.height			= 18;
	}

	void Update() 
	{
		// Rewritten every frame so the countdown stays current while the popup is open.
		PromotionTimeLabel.text = HSingletonScene<HMenuSceneMng>.I.GetPromotionTime();
	}
	
	void PromotionPayBtn()
	{
		TouchAni.Play("MButton_Click");
		// Currency entries for promotions start at index 13; for example, promotion 2 uses
		// currency entry 15.
		HSingleton<YLoginMng>.I.SetMoney(HSingleton<HMng>.I.GetIntentionCalc(E_D_INTENTION_INFO.E_D_INTENTION_PROMOTION, HSingletonScene<HMenuSceneMng>.I.nPromotionValue), HSingleton<DValueTableMng>.I.GetCurrencyInfo(13 + HSingletonScene<HMenuSceneMng>.I.nPromotionValue));
	}

	void ExitBtn()
	{
		HSingleton<HPrefabMng>.I.DestroyPrefab(this.gameObject);
	}
}
