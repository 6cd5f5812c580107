/*
 * Shows a paged list of invitable friends, eight per page, lets the user tick up to ten of them,
 * and opens a Facebook app request dialog for each ticked friend. The page number, friend list,
 * count and tick flags all live on the shared YLoginMng singleton; this class does not reset the
 * page, and only ExitBtn clears the ticks. Each page change recomputes the page's index range,
 * restarts picture downloads whose completions hide the loading overlay, and redraws the tick
 * marks. Start also fills the invite-reward table from HMng's list.
 */
using UnityEngine;
using System.Collections.Generic;

public class YInviteFriendsPopUpPrefab : MonoBehaviour
{
    /// <summary>
    /// Slots per page. Pic, Name, GreenMark, FriendsButtons and GreenButtons are indexed by friend
    /// index % 8 or looped over 0 to 7, so each needs at least eight entries.
    /// </summary>
    private const int MaxFriendsPerPage = 8;
    /// <summary>
    /// Limit on ticked friends across all pages; it is also the denominator shown in
    /// GreenMarkNumber.
    /// </summary>
    private const int MAXAvaliableCheckingNum = 10;

    public UILabel PageNumbel;
    public UILabel GreenMarkNumber;
    
    public UITexture[] Pic;
    public UISprite[] GreenMark;
    public UILabel[] Name;
 
    public GameObject[] LeftRightButton;
    public GameObject[] FriendsButtons;
    public GameObject[] GreenButtons;
    
    public UILabel[] FriendInvitedCount;
    public UILabel[] FriendInvitedName;
    public UISprite[] FriendInvitedItemSprite;     

    /// <summary>
    /// FirstNumber and LastNumber are the 1-based inclusive bounds of the current page. Loops over
    /// them run from FirstNumber - 1 to LastNumber - 1 as zero-based friend indexes.
    /// </summary>
    private int FirstNumber = 0;
    private int LastNumber = 0;
    /// <summary>
    /// Set to 1 when the last page is partial, making the page count count / 8 + nExtraPage. For
    /// example, 19 friends gives 2 + 1 = 3 pages.
    /// </summary>
    private int nExtraPage = 0;
    /// <summary>
    /// Counts finished downloads for the current page; Picture compares it with the page size to
    /// decide when to hide the loading overlay.
    /// </summary>
    private int DownLoadPicture = 0;

    public List<YGInformation> ClickedFriendsList = new List<YGInformation>();

    public GameObject Loading;
    public Animation LeftBtnAni;
    public Animation RightBtnAni;
    /// <summary>
    /// Zero-based global index of the friend whose slot was last pressed.
    /// </summary>
    private int temp_Click = 0;
    public Animation SendBtnAni;
    public UnityEngine.BoxCollider PressInvitingButton;
    public Animation ExitBtnAni;
	// Use this for initialization
	void Start () 
    {
        // ExitBtn sets this flag back to false.
        HSingleton<YRankingMng>.I.inviting_screen_open = true;
        ShowLoading(true);
        // InfomationSetting must run before ShowGreenMark (called at the end of Start), because
        // ShowGreenMark reads the FirstNumber and LastNumber it sets.
        InfomationSetting();

        ClickedFriendsList = new List<YGInformation>();

        // A nonzero remainder means the last page holds fewer than eight friends.
        if (HSingleton<YLoginMng>.I.nInvitableFriendsCount % MaxFriendsPerPage != 0) 
        {
            nExtraPage = 1;
        }
        else
        {
            nExtraPage = 0;
        }
        
        // The first page has no left button; a single page is also the last, so its right button
        // and its empty slots are hidden as well.
        if (HSingleton<YLoginMng>.I.nInvitePage == 1)
        {
            LeftRightButton[0].SetActive(false);
        }
        // On the last page the right button is hidden, and slots beyond the remainder are hidden
        // when the page is partial.
        if (HSingleton<YLoginMng>.I.nInvitePage == (HSingleton<YLoginMng>.I.nInvitableFriendsCount / MaxFriendsPerPage) + nExtraPage)
        {
            LeftRightButton[1].SetActive(false);

            if (HSingleton<YLoginMng>.I.nInvitableFriendsCount % MaxFriendsPerPage != 0)
            {
                HideInfoBox();
            }
        }
        
        else if (HSingleton<YLoginMng>.I.nInvitePage > 1)
        {
            LeftRightButton[0].SetActive(true);
            LeftRightButton[1].SetActive(true);
        }
       
        // With 19 friends on page 2, the label reads "2/3".
        PageNumbel.text = HSingleton<YLoginMng>.I.nInvitePage + "/" + ((HSingleton<YLoginMng>.I.nInvitableFriendsCount / MaxFriendsPerPage) + nExtraPage);

        ShowGreenMark();
        RewardSetting();

	}


    void ShowLoading(bool show)
    {
        if (show)
        {
            Loading.SetActive(true);
        }
        else
            Loading.SetActive(false);
    }       

    void InfomationSetting()
    {
        // For page 3, FirstNumber is 17 and LastNumber 24. With 19 friends, LastNumber is clamped
        // to 19, so zero-based indexes 16 to 18 load.
        FirstNumber = ((HSingleton<YLoginMng>.I.nInvitePage - 1) * MaxFriendsPerPage) + 1;
        LastNumber = ((HSingleton<YLoginMng>.I.nInvitePage - 1) * MaxFriendsPerPage) + MaxFriendsPerPage;

        if (LastNumber >= HSingleton<YLoginMng>.I.nInvitableFriendsCount)
        {
            LastNumber = HSingleton<YLoginMng>.I.nInvitableFriendsCount;
        }
        
        // The previous page's downloads stop, so only this page's fill the slots and count.
        StopAllCoroutines();
        // Starts one download coroutine per friend on the page, so the downloads run concurrently.
        for (int Count = FirstNumber - 1; Count < LastNumber; Count++)
        {
            StartCoroutine(Picture(Count));
        }
    }

    /// <summary>
    /// Waits for the friend's picture URL to download, then writes the texture and name into that
    /// friend's slot. A null texture is logged but still assigned.
    /// </summary>
    System.Collections.IEnumerator Picture(int _nNowNumber)
    {
        WWW www = new WWW(HSingleton<YLoginMng>.I.MyInvitableFriendsInfo[_nNowNumber].sUrl);
        yield return www;

        if (www.texture == null)
        {
            Debug.Log("그림이 비어있습니다.");
        }

        // Slot is the global index % 8; friend index 18, for example, lands in slot 2.
        Pic[_nNowNumber % MaxFriendsPerPage].mainTexture = www.texture;
        Name[_nNowNumber % MaxFriendsPerPage].text = HSingleton<YLoginMng>.I.MyInvitableFriendsInfo[_nNowNumber].sName;

        DownLoadPicture++;
        // Hides the overlay when eight downloads finish or, on a partial last page, when the
        // remainder count finishes. With 19 friends on page 3, that is 3 downloads.
        if ((DownLoadPicture == MaxFriendsPerPage)
            || ((DownLoadPicture == HSingleton<YLoginMng>.I.nInvitableFriendsCount % MaxFriendsPerPage)
            && HSingleton<YLoginMng>.I.nInvitePage == (HSingleton<YLoginMng>.I.nInvitableFriendsCount / MaxFriendsPerPage) + nExtraPage))
        {
            ShowLoading(false);
        }            
    }

    void PressedLeftBtn()
    {
        LeftBtnAni.Play("MButton_Click");
        // Resetting the counter before InfomationSetting stops the old coroutines keeps the old
        // page's downloads out of the new page's count.
        DownLoadPicture = 0;
        ShowLoading(true);

        // Never moves below page 1.
        if (HSingleton<YLoginMng>.I.nInvitePage > 1)
        {
            HSingleton<YLoginMng>.I.nInvitePage--;
        }

        // Re-enables all eight slots, because HideInfoBox may have hidden some while the last page
        // was shown.
        if (HSingleton<YLoginMng>.I.nInvitePage == 1)
        {
            for (int i = 0; i < MaxFriendsPerPage; i++)
            {
                FriendsButtons[i].SetActive(true);
                GreenButtons[i].SetActive(true);
            }

            LeftRightButton[0].SetActive(false);
            LeftRightButton[1].SetActive(true);
        }
        else
        {
            for (int i = 0; i < MaxFriendsPerPage; i++)
            {
                FriendsButtons[i].SetActive(true);
                GreenButtons[i].SetActive(true);
            }

            LeftRightButton[0].SetActive(true);
            LeftRightButton[1].SetActive(true);
        }

        PageNumbel.text = HSingleton<YLoginMng>.I.nInvitePage + "/" + ((HSingleton<YLoginMng>.I.nInvitableFriendsCount / MaxFriendsPerPage) + nExtraPage);
        
        InfomationSetting();
        ShowGreenMark();
    }

    void PressedRightBtn()
    {
        RightBtnAni.Play("MButton_Click");
        DownLoadPicture = 0;
        ShowLoading(true);

        // Never moves past the last page.
        if (HSingleton<YLoginMng>.I.nInvitePage < (HSingleton<YLoginMng>.I.nInvitableFriendsCount / MaxFriendsPerPage) + nExtraPage)
        {
            HSingleton<YLoginMng>.I.nInvitePage++;
        }

        // Arriving on the last page hides the right arrow, shows the left arrow when there is more
        // than one page, and hides empty slots on a partial page.
        if (HSingleton<YLoginMng>.I.nInvitePage == (HSingleton<YLoginMng>.I.nInvitableFriendsCount / MaxFriendsPerPage) + nExtraPage)
        {
            LeftRightButton[1].SetActive(false);
            if (HSingleton<YLoginMng>.I.nInvitePage > 1)
            {
                LeftRightButton[0].SetActive(true);
            }

            if (HSingleton<YLoginMng>.I.nInvitableFriendsCount % MaxFriendsPerPage != 0)
            {
                HideInfoBox();
            }
        }
        else
        {
            for (int i = 0; i < MaxFriendsPerPage; i++)
            {
                FriendsButtons[i].SetActive(true);
                GreenButtons[i].SetActive(true);
            }

            LeftRightButton[0].SetActive(true);
            LeftRightButton[1].SetActive(true);
        }
        
        PageNumbel.text = HSingleton<YLoginMng>.I.nInvitePage + "/" + ((HSingleton<YLoginMng>.I.nInvitableFriendsCount / MaxFriendsPerPage) + nExtraPage);
        
        InfomationSetting();
        ShowGreenMark();
    }

    void HideInfoBox()
    {
        // Walks down from slot 7 to the remainder. With a remainder of 3, slots 3 to 7 are hidden.
        // Callers only use it when the remainder is nonzero.
        for (int i = MaxFriendsPerPage - 1; i >= HSingleton<YLoginMng>.I.nInvitableFriendsCount % MaxFriendsPerPage; i--)
        {
            FriendsButtons[i].SetActive(false);
            GreenButtons[i].SetActive(false);
        }
    }

    /// <summary>
    /// Handles the Click Something***() functions
    /// </summary>
    void FirstButtonClick()
    {
        // Each of the eight slot handlers computes the global index as (page - 1) * 8 + slot. On
        // page 2, FourthButtonClick gives 8 + 3 = 11.
        temp_Click = (HSingleton<YLoginMng>.I.nInvitePage - 1) * MaxFriendsPerPage;
        AfterClickButton(temp_Click);
        Debug.Log("몇 번째 :" + (temp_Click + 1));
    }

    void SecondButtonClick()
    {
        temp_Click = (HSingleton<YLoginMng>.I.nInvitePage - 1) * MaxFriendsPerPage + 1;
        AfterClickButton(temp_Click);
        Debug.Log("몇 번째 :" + (temp_Click + 1));
    }
    void ThirdButtonClick()
    {
        temp_Click = (HSingleton<YLoginMng>.I.nInvitePage - 1) * MaxFriendsPerPage + 2;
        AfterClickButton(temp_Click);
        Debug.Log("몇 번째 :" + (temp_Click + 1));
    }
    void FourthButtonClick()
    {
        temp_Click = (HSingleton<YLoginMng>.I.nInvitePage - 1) * MaxFriendsPerPage + 3;
        AfterClickButton(temp_Click);
        Debug.Log("몇 번째 :" + (temp_Click + 1));
    }

    void FifthButtonClick()
    {
        temp_Click = (HSingleton<YLoginMng>.I.nInvitePage - 1) * MaxFriendsPerPage + 4;
        AfterClickButton(temp_Click);
        Debug.Log("몇 번째 :" + (temp_Click + 1));
    }
    void SixthButtonClick()
    {
        temp_Click = (HSingleton<YLoginMng>.I.nInvitePage - 1) * MaxFriendsPerPage + 5;
        AfterClickButton(temp_Click);
        Debug.Log("몇 번째 :" + (temp_Click + 1));
    }
    void SeventhButtonClick()
    {
        temp_Click = (HSingleton<YLoginMng>.I.nInvitePage - 1) * MaxFriendsPerPage + 6;
        AfterClickButton(temp_Click);
        Debug.Log("몇 번째 :" + (temp_Click + 1));
    }
    void EighthButtonClick()
    {
        temp_Click = (HSingleton<YLoginMng>.I.nInvitePage - 1) * MaxFriendsPerPage + 7;
        AfterClickButton(temp_Click);
        Debug.Log("몇 번째 :" + (temp_Click + 1));
    }

    void AfterClickButton(int nNumber)
    {
        int ClickedFriendsNumber = 0;

        // Counts ticks across every friend, not just the current page, so the limit applies to the
        // whole list.
        for ( int Count = 0; Count < HSingleton<YLoginMng>.I.nInvitableFriendsCount; Count++ )
        {
            if (HSingleton<YLoginMng>.I.InvitableFriendsClick[Count] == true)
            {
                ClickedFriendsNumber++;
                Debug.Log("몇번째 가지 선택?" + ClickedFriendsNumber);
            }
        }

        // A toggle is allowed below ten ticks, or at exactly ten only to untick. With ten friends
        // ticked, pressing an unticked friend changes nothing.
        if (ClickedFriendsNumber < MAXAvaliableCheckingNum || (ClickedFriendsNumber == MAXAvaliableCheckingNum && HSingleton<YLoginMng>.I.InvitableFriendsClick[nNumber] == true) )
        {
            HSingleton<YLoginMng>.I.InvitableFriendsClick[nNumber] = !HSingleton<YLoginMng>.I.InvitableFriendsClick[nNumber];
            ShowGreenMark();
        }
    }

    void ShowGreenMark()
    {
        // Redraws marks only for the current page's slots. The total tick count below is shown as,
        // for example, "3/10".
        for (int Count = FirstNumber - 1; Count < LastNumber; Count++)
        {
            if (HSingleton<YLoginMng>.I.InvitableFriendsClick[Count] == true)
            {
                GreenMark[Count % MaxFriendsPerPage].enabled = true;
            }
            else
                GreenMark[Count % MaxFriendsPerPage].enabled = false;
            
        }

        int ClickedFriendsNumber = 0;
        for (int Count = 0; Count < HSingleton<YLoginMng>.I.nInvitableFriendsCount; Count++)
        {
            if (HSingleton<YLoginMng>.I.InvitableFriendsClick[Count] == true)
            {
                ClickedFriendsNumber++;
            }
        }

        GreenMarkNumber.text = ClickedFriendsNumber + "/" + MAXAvaliableCheckingNum;
    }

    void CheckingClickedFriends()
    {
        SendBtnAni.Play("MButton_Click");
        
        // Collects ticked friends in list order just before sending.
        for (int Count = 0; Count < HSingleton<YLoginMng>.I.nInvitableFriendsCount; Count++)
        {
            if (HSingleton<YLoginMng>.I.InvitableFriendsClick[Count] == true)
            {
                Debug.Log("선택된 아이들 이름 : " + HSingleton<YLoginMng>.I.MyInvitableFriendsInfo[Count].sName);
                ClickedFriendsList.Add(HSingleton<YLoginMng>.I.MyInvitableFriendsInfo[Count]);
            }
        }

        Send_AppRequests();
    }

    void Send_AppRequests()
    {
        // With no friends selected, a prompt popup opens and the send button stays enabled.
        if (ClickedFriendsList.Count <= 0)
        {
            Debug.Log("선택 친구 :" + ClickedFriendsList.Count);
            HSingleton < HPrefabMng >.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_3_StageSelectScene, "YSelectInvitableMessagePrefab", string.Empty, string.Empty);
            return;
        }
        // Disabling the collider stops further presses. One apprequests dialog is then opened per
        // selected friend, each addressed by that friend's id in "to".
        PressInvitingButton.enabled = false;
        for (int Count = 0; Count < ClickedFriendsList.Count; Count++)
        {
            Dictionary<string, string> _data;
            _data = new Dictionary<string, string>();
            _data.Add("data", "https://play.google.com/store/apps/details?id=com.BELVOTEC.pandaria&hl=en ");
            _data.Add("message", "Invite you.");
            _data.Add("to", ClickedFriendsList[Count].sId);
            FacebookAndroid.showDialog("apprequests", _data);
            _data.Clear();
            _data = null;
        }
    }

    void RewardSetting()
    {
        // Entry 0 shows the user's own invited count, so reward entry Count writes its threshold
        // into FriendInvitedCount[Count + 1]. That array needs one more element than the reward
        // list.
        FriendInvitedCount[0].text = HSingleton<YLoginMng>.I.invitedFriendNumber.ToString();

        for (int Count = 0; Count < HSingleton<HMng>.I.FriendInviteInfoList.Count; Count++)
        {
            FriendInvitedCount[Count+1].text = HSingleton<HMng>.I.FriendInviteInfoList[Count].InvitedFriends.ToString();

            int nType = 0;

            // The item's intention type picks the icon and text. Diamond shows a gem count, heart
            // covers items 507 and 502, and skill covers packs 250 and 251 or, below 250, a kind
            // chosen by item number % 5. Counts come from DontSaleInfoDic, keyed by the item
            // number as a string.
            nType = HSingleton<HMng>.I.GetIntentionKeyCalc(HSingleton<HMng>.I.FriendInviteInfoList[Count].nItemNum);
            if (nType == HSingleton<DValueTableMng>.I.GetIntentionInfo(E_D_INTENTION_INFO.E_D_INTENTION_DIAMOND))
            {
                FriendInvitedItemSprite[Count].spriteName = "ppGemSprite";
                FriendInvitedName[Count].text = "GEM x " + HSingleton<HMng>.I.DontSaleInfoDic[HSingleton<HMng>.I.FriendInviteInfoList[Count].nItemNum.ToString()].nItemCount;
                                
            }
            else if (nType == HSingleton<DValueTableMng>.I.GetIntentionInfo(E_D_INTENTION_INFO.E_D_INTENTION_HEART))
            {
                if (HSingleton<HMng>.I.FriendInviteInfoList[Count].nItemNum == 507)
                {
                    FriendInvitedItemSprite[Count].spriteName = "PP10LifeSprite";
                    FriendInvitedName[Count].text = "HEART x " + HSingleton<HMng>.I.DontSaleInfoDic[HSingleton<HMng>.I.FriendInviteInfoList[Count].nItemNum.ToString()].nItemCount;
                }
                else if (HSingleton<HMng>.I.FriendInviteInfoList[Count].nItemNum == 502)
                {
                    FriendInvitedItemSprite[Count].spriteName = "PPHeartSprite";
                    FriendInvitedName[Count].text = "HEART 1 WEEK";
                }
            }
            else if (nType == HSingleton<DValueTableMng>.I.GetIntentionInfo(E_D_INTENTION_INFO.E_D_INTENTION_SKILL))
            {
                if (HSingleton<HMng>.I.FriendInviteInfoList[Count].nItemNum >= 250)
                {
                    if (HSingleton<HMng>.I.FriendInviteInfoList[Count].nItemNum == 250)
                    {
                        FriendInvitedItemSprite[Count].spriteName = "PPIconSPSprite";
                        FriendInvitedName[Count].text = "SLIVER PACK";
                    }
                    else if (HSingleton<HMng>.I.FriendInviteInfoList[Count].nItemNum == 251)
                    {
                        FriendInvitedItemSprite[Count].spriteName = "PPItemSetSprite";
                        FriendInvitedName[Count].text = "GOLD PACK";
                    }
                    
                }
                else
                {
                    // Item 12 gives 12 % 5 = 2, which is HASTE. A negative item number gives a
                    // negative remainder in C# and falls to default.
                    switch (HSingleton<HMng>.I.FriendInviteInfoList[Count].nItemNum % 5)
                    {
                        case 0:
                            FriendInvitedItemSprite[Count].spriteName = "PPItem1Sprite";
                            FriendInvitedName[Count].text = "THUNDER x " + HSingleton<HMng>.I.DontSaleInfoDic[HSingleton<HMng>.I.FriendInviteInfoList[Count].nItemNum.ToString()].nItemCount;
                            break;
                        case 1:
                            FriendInvitedItemSprite[Count].spriteName = "PPItem2Sprite";
                            FriendInvitedName[Count].text = "HEAL x " + HSingleton<HMng>.I.DontSaleInfoDic[HSingleton<HMng>.I.FriendInviteInfoList[Count].nItemNum.ToString()].nItemCount;
                            break;
                        case 2:
                            FriendInvitedItemSprite[Count].spriteName = "PPItem3Sprite";
                            FriendInvitedName[Count].text = "HASTE x " + HSingleton<HMng>.I.DontSaleInfoDic[HSingleton<HMng>.I.FriendInviteInfoList[Count].nItemNum.ToString()].nItemCount;
                            break;
                        case 3:
                            FriendInvitedItemSprite[Count].spriteName = "PPItem4Sprite";
                            FriendInvitedName[Count].text = "FREEZE x " + HSingleton<HMng>.I.DontSaleInfoDic[HSingleton<HMng>.I.FriendInviteInfoList[Count].nItemNum.ToString()].nItemCount;
                            break;
                        case 4:
                            FriendInvitedItemSprite[Count].spriteName = "PPItem5Sprite";
                            FriendInvitedName[Count].text = "SLOW x " + HSingleton<HMng>.I.DontSaleInfoDic[HSingleton<HMng>.I.FriendInviteInfoList[Count].nItemNum.ToString()].nItemCount;
                            break;
                        default:
                            Debug.Log(HSingleton<HMng>.I.FriendInviteInfoList[Count].nItemNum);
                            break;
                    }
                    
                }
            }
            // Free lets MakePixelPerfect apply the sprite's native size. BasedOnHeight then makes
            // the width follow the fixed height set below.
            FriendInvitedItemSprite[Count].keepAspectRatio = UIWidget.AspectRatioSource.Free;
            FriendInvitedItemSprite[Count].MakePixelPerfect();
            FriendInvitedItemSprite[Count].keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
            
            // Item 507 is 40 high, item 502 is 50, and every other item is 55.
            if (HSingleton<HMng>.I.FriendInviteInfoList[Count].nItemNum == 507)
            {
                FriendInvitedItemSprite[Count].height = 40;
            }
            else if (HSingleton<HMng>.I.FriendInviteInfoList[Count].nItemNum == 502)
            {
                FriendInvitedItemSprite[Count].height = 50;
            }
            else
            {                
                FriendInvitedItemSprite[Count].height = 55;
            }
        }
    }

    void ExitBtn()
    {
        ExitBtnAni.Play("MButton_Click");
        // Clears the screen flag, hides the overlay, unticks every friend so the next opening
        // starts empty, and destroys the popup found by its clone name.
        HSingleton<YRankingMng>.I.inviting_screen_open = false;
        ShowLoading(false);
        for (int Count = 0; Count < HSingleton<YLoginMng>.I.nInvitableFriendsCount; Count++)
        {
            HSingleton<YLoginMng>.I.InvitableFriendsClick[Count] = false;
        }


        HSingleton<HPrefabMng>.I.DestroyPrefab(GameObject.Find("YInviteFriendsPopUpPrefab(Clone)"));
    }
}
