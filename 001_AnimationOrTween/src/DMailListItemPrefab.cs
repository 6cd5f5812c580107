/*
 * One mail row in the mailbox list. SetItemInfo fills the icon, count, texts and remaining time
 * from a stMailInfo and keeps the mail index, and SetCollider switches the row's scroll collider.
 * SendMailReceive is called by the row's own button or by the popup's NextReceive; it records the
 * index in the parent popup, sends the receive request and stores the mail for logging.
 * parentScript must be set before any receive is sent.
 */
using UnityEngine;
using JsonFx.Json; 

public class DMailListItemPrefab : MonoBehaviour
{
    public UnityEngine.Animation TouchAni = null;
    
    public DMailBoxPopupPrefab parentScript;

    public UISprite IconSprite = null;
    public UILabel IconCountLabel = null; 

    public UISprite IconCountBackSprite = null;

    public UILabel TitleLabel = null;
    public UILabel MsgLabel = null;
    public UILabel TimeLabel = null;

    public UISprite ItemImgSprite = null;
    
    /// <summary>
    /// Kept for SendMailReceive, which sends its nMailIndex and copies it into HMng's LogMailInfo.
    /// </summary>
    stMailInfo MailInfo;

    /// <summary>
    /// DMailBoxPopupPrefab.OnMailReceiveSuccess matches this against nReceiveItemIdx to find this
    /// row.
    /// </summary>
    public int nListItemIndex = 0;

    public BoxCollider ScrollCollider = null;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void ReceiveBtnClick()
    {
        TouchAni.Play("MButton_Click");

        SendMailReceive();

    }

    public void SetItemInfo(stMailInfo mailInfo)
    {
        MailInfo = mailInfo;

        int nItemType = MailInfo.nMailItemNum;
        // The mail's item number, used as a string key into DontSaleInfoDic, gives a product
        // number; GetIntentionKeyCalc maps that to the value compared below with the diamond,
        // heart and skill entries of DValueTableMng.
        int nItemIdx = 
            HSingleton<HMng>.I.GetIntentionKeyCalc(
                HSingleton<HMng>.I.DontSaleInfoDic[nItemType.ToString()].nItemProductNum);

        string sIconSpriteName = string.Empty;
        string sIconCount = string.Empty;

        stDontSaleInfo dontSaleInfo = HSingleton<HMng>.I.DontSaleInfoDic[nItemType.ToString()];

        // The count text defaults to the item count; the heart item 502 and the skill items 250
        // and 251 replace it below.
        sIconCount = dontSaleInfo.nItemCount.ToString();
        ItemImgSprite.spriteName = "MPGiftBoxBTN";

        if (nItemIdx == HSingleton<DValueTableMng>.I.GetIntentionInfo(E_D_INTENTION_INFO.E_D_INTENTION_DIAMOND))
        {
            sIconSpriteName = "PPGemSprite";
            ItemImgSprite.spriteName = "MPGemBTN";
        }
        else if (nItemIdx == HSingleton<DValueTableMng>.I.GetIntentionInfo(E_D_INTENTION_INFO.E_D_INTENTION_HEART))
        {
            sIconSpriteName = "PP10LifeSprite";
            if (nItemType == 502)
            {
                sIconCount = "1W";
            }
            ItemImgSprite.spriteName = "MPReceiveBTN";
        }
        else if (nItemIdx == HSingleton<DValueTableMng>.I.GetIntentionInfo(E_D_INTENTION_INFO.E_D_INTENTION_SKILL))
        {
            // Skill items 250 and 251 have their own icons; any other number from 252 up leaves
            // the icon name empty.
            if (nItemType >= 250)
            {
                if (nItemType == 250)
                {
                    sIconSpriteName = "PPIconSPSprite";
                    sIconCount = "1";
                }
                else if (nItemType == 251)
                {
                    sIconSpriteName = "PPItemSetSprite";
                    sIconCount = "1";
                }
            }
            else
            {
                // Below 250, the item number modulo 5 picks one of five icons: 7 % 5 = 2 gives
                // PPItem3Sprite. A negative number gives a negative remainder, falls to default
                // and is only logged.
                switch (nItemType % 5)
                {
                    case 0:
                        sIconSpriteName = "PPItem1Sprite";
                        break;
                    case 1:
                        sIconSpriteName = "PPItem2Sprite";
                        break;
                    case 2:
                        sIconSpriteName = "PPItem3Sprite";
                        break;
                    case 3:
                        sIconSpriteName = "PPItem4Sprite";
                        break;
                    case 4:
                        sIconSpriteName = "PPItem5Sprite";
                        break;
                    default:
                        Debug.Log(nItemType);
                        break;
                }
            }
        }

        IconSprite.spriteName = sIconSpriteName;
        // The sprite is first sized to its native size with a free aspect ratio, then the ratio is
        // locked to height, so setting height 40 scales the width in proportion.
        IconSprite.keepAspectRatio = UIWidget.AspectRatioSource.Free;
        IconSprite.MakePixelPerfect();
        IconSprite.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
        IconSprite.height = 40;

        IconCountLabel.text = sIconCount;
        // The background widens 10 units per character plus 10: "1W" gives 30 and "100" gives 40.
        IconCountBackSprite.width = sIconCount.Length * 10 + 10; 

        TitleLabel.text = MailInfo.sMailTitle;
        MsgLabel.text = MailInfo.sMailMsg;

        // Remaining time until the due date. 60 or more days shows text 19 alone, 1 to 59 days
        // shows the day count before text 18, and less than one day shows the hour count before
        // text 17; 2 days 5 hours gives "2" plus text 18. Past the due date the span is negative,
        // and the hour branch shows a negative count.
        System.TimeSpan timeSpan = MailInfo.tMaildueTime - System.DateTime.Now;

        if (timeSpan.Days >= 60)
        {
            TimeLabel.text = HSingleton<HConfigMng>
                .I
                .GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MESSAGE, 19);

        }
        else if (timeSpan.Days >= 1)
        {
            TimeLabel.text = 
                timeSpan.Days
                + HSingleton<HConfigMng>.I
                .GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MESSAGE, 18);
        }
        else
        {
            TimeLabel.text = 
                timeSpan.Hours 
                + HSingleton<HConfigMng>.I
                .GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MESSAGE, 17);
        }

        nListItemIndex = mailInfo.nMailIndex;
    }
    public void SetCollider(bool bIsColliderOn)
    {
        ScrollCollider.enabled = bIsColliderOn;
    }

    public void SendMailReceive()
    {
        // Set before the request so the parent knows which row to remove when the receive
        // succeeds.
        parentScript.nReceiveItemIdx = nListItemIndex;

        HSingleton<HEtcMng>.I.UserRequest.SendMailReceive(
            HSingleton<HMng>.I.UserTable.user.ToString(),
            MailInfo.nMailIndex.ToString());

        parentScript.LoadingGame.SetActive(true);

        //로그!!! .... 보상 받을 때!!
        HSingleton<HMng>.I.LogMailInfo = MailInfo;
    }
 
}
