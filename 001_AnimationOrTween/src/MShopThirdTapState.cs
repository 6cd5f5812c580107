/*
 * Drives the character tab of the shop. Enter decides for each slot whether the player's stage
 * unlocks it, stores that in bBuyChar, and hides the image and price of locked or owned
 * characters. ChangeBtnState then paints each button from three facts: whether it is the current
 * character, whether it is unlocked and whether it is owned. Execute repeats that painting every
 * frame, so a selection or ownership change made through the popup or a reply shows up without
 * re-entering the tab. The slot buttons read the same flags to choose between doing nothing,
 * opening the buy popup and sending a change request. The result handlers repaint and log with
 * code "3" for success and "4" for failure.
 */
using UnityEngine;
using JsonFx.Json;
using System.Collections.Generic;

/// <summary>
/// Character tab: unlocks characters by stage, buys unowned unlocked ones through a popup and
/// selects owned ones, on this device in guest play and with a server request otherwise.
/// </summary>
public class MShopThirdTapState : HState
{
    public GameObject[] pSeller_GameObject;
    public UISprite[] pSellerBtn_Sprite;
    public UISprite[] pSellerBtn_Sprite2;
    public GameObject[] Btn_Sprite;
    public GameObject[] pSellerImg_Sprite;
    public GameObject[] pSellerPrice_Sprite;
    public BoxCollider[] pSellBtn_Collider;

    public UILabel[] CharacterPrice;

    public GameObject Line;

    public Animation[] Touch_Anim;
    public UILabel[] ItemTextLabel;

    /// <summary>
    /// Label text for each slot while it is locked; ChangeBtnState swaps it in by index 0 to 3.
    /// </summary>
    private string[] LockStateString = 
    {
        "Basic\nCharacter",
        "Unlock\n30 Stage",
        "Unlock\n50 Stage",
        "Unlock\n75 Stage"
    };
    /// <summary>
    /// Label text for each slot once it is unlocked or chosen. ChangeBtnState writes it first and
    /// overrides it only for locked slots.
    /// </summary>
    private string[] UnLockStateString =
    {
        "Basic\nCharacter",
        "Stun\nMonsters",
        "Large\nStamina",
        "Attack\nMonsters"
    };

    /// <summary>
    /// Unlock flag for each slot. In this class it is only ever set to true, in Enter, so once a
    /// slot is unlocked it stays so for this component's lifetime.
    /// </summary>
    private bool[] bBuyChar = new bool[4];

    public override void Enter()
    {
        HSingletonScene<MShopUIStateMng>.I.ChangeTapState(E_M_TAP_KEY_STATE.E_M_TAP_KEY_THIRD);

        for (int nCount = 0; nCount < pSeller_GameObject.Length; nCount++)
        {
            pSeller_GameObject[nCount].SetActive(true);
        }

        string sCharString = string.Empty;

        for (int nCount = 0; nCount < 4; nCount++)
        {
            // Each character's entries in the info table sit four apart, so slot n reads its
            // unlock stage at E_D_UNLOCK_CHAR_1_STAGE + 4n; slot 2, for example, reads the entry
            // eight past the first. A stage equal to the unlock stage counts as unlocked.
            if (HSingleton<HMng>.I.UserTable.stage >= HSingleton<DValueTableMng>.I.GetCharacterInfo(E_D_CHARACTER_INFO.E_D_UNLOCK_CHAR_1_STAGE + nCount * 4))
            {
                bBuyChar[nCount] = true;

                // This sprite is replaced when ChangeBtnState runs at the end of Enter, because
                // that method sets pSellerBtn_Sprite in every branch.
                pSellerBtn_Sprite[nCount].spriteName = "UnLock_SellBtn";

                sCharString = HSingleton<DValueTableMng>.I.sCharacterInfoArray[nCount];
            }
            else
            {
                sCharString = HSingleton<DValueTableMng>.I.sCharacterInfoArray[nCount];
                // Disabling the collider stops taps on a locked slot; nothing in this class
                // enables it again.
                pSellBtn_Collider[nCount].enabled = false;
            }

            // A locked slot hides only its price, and an unlocked, owned slot hides both image and
            // price. An unlocked slot that is not yet owned keeps both so the offer stays visible.
            if (!bBuyChar[nCount])
            {
                pSellerPrice_Sprite[nCount].SetActive(false);
            }
            else
            {
                if (HSingleton<HMng>.I.bHaveChar[nCount])
                {
                    pSellerImg_Sprite[nCount].SetActive(false);
                    pSellerPrice_Sprite[nCount].SetActive(false);
                }
            }
        }

        // Three price labels filled from the CARROT_2 to CARROT_4 entries; no price label is set
        // here for the first slot.
        CharacterPrice[0].text = HSingleton<DValueTableMng>.I.GetCharacterInfo(E_D_CHARACTER_INFO.E_D_CARROT_2_PRICE).ToString();
        CharacterPrice[1].text = HSingleton<DValueTableMng>.I.GetCharacterInfo(E_D_CHARACTER_INFO.E_D_CARROT_3_PRICE).ToString();
        CharacterPrice[2].text = HSingleton<DValueTableMng>.I.GetCharacterInfo(E_D_CHARACTER_INFO.E_D_CARROT_4_PRICE).ToString();

        // Line is hidden while this tab is shown and restored by Exit.
        Line.SetActive(false);

        // Paints the buttons now so the first frame already matches the flags computed above.
        ChangeBtnState();
    }

    void ChangeBtnState()
    {
        for (int nCount = 0; nCount < 4; nCount++)
        {
            ItemTextLabel[nCount].text = UnLockStateString[nCount];

            // The chosen character wins over every other state: its button shows the occupied
            // sprites even if bBuyChar is false for it. Slot n matches the character value
            // E_100_Banana + n.
            if (HSingleton<HMng>.I.UserTable.character == (int)ENUM_CHARACTER.E_100_Banana + nCount)
            {
                pSellerBtn_Sprite[nCount].spriteName = "SPOccupiedSprite";    
                pSellerBtn_Sprite2[nCount].spriteName = "SPTOccupiedSprite";
            }
            else
            {
                // Locked slots get the locked text and sprites. Unlocked ones show the select
                // sprites if owned and the buy sprites if not.
                if (!bBuyChar[nCount])
                {
                    ItemTextLabel[nCount].text = LockStateString[nCount];   
                    pSellerBtn_Sprite[nCount].spriteName = "SPLockBackSprite";
                    pSellerBtn_Sprite2[nCount].spriteName = "SPTLockSprite";
                }
                else
                {
                    if (HSingleton<HMng>.I.bHaveChar[nCount])
                    {
                        pSellerBtn_Sprite[nCount].spriteName = "CPBack1BTN";
                        pSellerBtn_Sprite2[nCount].spriteName = "CPTSelectSprite";
                    }

                    else
                    {
                        pSellerBtn_Sprite[nCount].spriteName = "CPBack2BTN";
                        pSellerBtn_Sprite2[nCount].spriteName = "CPTBuySprite";
                    }


                }
            }
            // The aspect mode is Free while MakePixelPerfect resizes the sprite to its source
            // size. It goes back to BasedOnHeight before the height is fixed at 30, so every
            // button icon ends each pass at the same height.
            pSellerBtn_Sprite2[nCount].keepAspectRatio = UIWidget.AspectRatioSource.Free;
            pSellerBtn_Sprite2[nCount].MakePixelPerfect();
            pSellerBtn_Sprite2[nCount].keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
            pSellerBtn_Sprite2[nCount].height = 30;
        }
    }

    public override void Execute(float fDt)
    {
        ChangeBtnState();

        // The loop is bounded by pSellerImg_Sprite.Length but also indexes bBuyChar, which has
        // four entries. It hides image and price as soon as an unlocked slot becomes owned, for
        // instance after a purchase through the popup.
        for (int nCount = 0; nCount < pSellerImg_Sprite.Length; nCount++)
        {
            if (bBuyChar[nCount])
            {
                if (HSingleton<HMng>.I.bHaveChar[nCount])
                {
                    pSellerImg_Sprite[nCount].SetActive(false);
                    pSellerPrice_Sprite[nCount].SetActive(false);
                }
            }
        }
    }


    public override void Exit()
    {
        // Undoes Enter: every character slot is hidden and Line is shown again.
        for (int nCount = 0; nCount < pSeller_GameObject.Length; nCount++)
        {
            pSeller_GameObject[nCount].SetActive(false);
        }
        Line.SetActive(true);
    }

    void OnDestroy()
    {
        HSingletonScene<HMenuSceneMng>.I.bClickObject = false;
    }

    public override string GetClassName()
    {
        return "MShopThirdTapState";
    }

    #region TouchEvent
    public void Slot1Btn()
    {        
        Touch_Anim[0].Play("MButton_Click");
        // Tapping the current character does nothing. Otherwise slot 0 always sends a change, with
        // no unlock or ownership check.
        if (HSingleton<HMng>.I.UserTable.character == HSingleton<HMng>.I.GetIntentionCalc(E_D_INTENTION_INFO.E_D_INTENTION_CHARACTER, 0))
        {
            return;
        }

        SendCharacterChange(0);
    }

    public void Slot2Btn()
    {
        Touch_Anim[1].Play("MButton_Click");

        if (HSingleton<HMng>.I.UserTable.character == HSingleton<HMng>.I.GetIntentionCalc(E_D_INTENTION_INFO.E_D_INTENTION_CHARACTER, 1))
        {
            return;
        }

        // Unlocked but not owned opens the buy popup for this slot, and unlocked and owned sends a
        // change. A locked slot falls through both branches and does nothing.
        if (bBuyChar[1] && !HSingleton<HMng>.I.bHaveChar[1])
        {
            // The popup is told which slot it is buying through nCharacterNum, set right after it
            // is created.
            DCharacterBuyPopup cPopup = HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_3_StageSelectScene, "DCharacterBuyPopup", string.Empty, string.Empty).GetComponent<DCharacterBuyPopup>();
            cPopup.nCharacterNum = 1;
        }
        else if (bBuyChar[1] && HSingleton<HMng>.I.bHaveChar[1])
        {
            Debug.Log("Character2Buy");
            SendCharacterChange(1);
        }
    }

    public void Slot3Btn()
    {
        Touch_Anim[2].Play("MButton_Click");
        if (HSingleton<HMng>.I.UserTable.character == HSingleton<HMng>.I.GetIntentionCalc(E_D_INTENTION_INFO.E_D_INTENTION_CHARACTER, 2))
        {
            return;
        }

        // Same three-way choice as Slot2Btn, for slot 2.
        if (bBuyChar[2] && !HSingleton<HMng>.I.bHaveChar[2])
        {
            DCharacterBuyPopup cPopup = HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_3_StageSelectScene, "DCharacterBuyPopup", string.Empty, string.Empty).GetComponent<DCharacterBuyPopup>();
            cPopup.nCharacterNum = 2;
        }
        else if (bBuyChar[2] && HSingleton<HMng>.I.bHaveChar[2])
        {
            SendCharacterChange(2);
        }
    }

    public void Slot4Btn()
    {
        Touch_Anim[3].Play("MButton_Click");

        if (HSingleton<HMng>.I.UserTable.character == HSingleton<HMng>.I.GetIntentionCalc(E_D_INTENTION_INFO.E_D_INTENTION_CHARACTER, 3))
        {
            return;
        }
        // Same three-way choice as Slot2Btn, for slot 3.
        if (bBuyChar[3] && !HSingleton<HMng>.I.bHaveChar[3])
        {   
            DCharacterBuyPopup cPopup = HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_3_StageSelectScene, "DCharacterBuyPopup", string.Empty, string.Empty).GetComponent<DCharacterBuyPopup>();
            cPopup.nCharacterNum = 3;
        }
        else if (bBuyChar[3] && HSingleton<HMng>.I.bHaveChar[3])
        {
            SendCharacterChange(3);
        }
    }

    /// <summary>
    /// Guest play chooses on this device, shown by Execute's next redraw; other players ask the
    /// server, whose reply arrives through OnCharacterChangeSuccess or OnCharacterChangeFail.
    /// </summary>
    void SendCharacterChange(int nSlot)
    {
        // The guest request carries only the character id, while the server request also carries
        // the user number.
        string sNum = HSingleton<HMng>.I.GetIntentionCalc(E_D_INTENTION_INFO.E_D_INTENTION_CHARACTER, nSlot).ToString();
        if (HSingleton<HMng>.I.bIsGuestMode)
            HSingleton<HEtcMng>.I.dShopRequest.SendCharacterChange(sNum);
        else
            HSingleton<HEtcMng>.I.ShopRequest.SendCharacterChange(HSingleton<HMng>.I.UserTable.user.ToString(), sNum);
    }
    #endregion


    #region CharacterResult
    private void OnCharacterChangeSuccess()
    {
        ChangeBtnState();

        Dictionary<string, string> dic = new Dictionary<string, string>();
        string id = HSingleton<YLoginMng>.I.LoginMethod == LOGIN_METHOD.E_1_FACEBOOK ? HSingleton<HMng>.I.sFbId : HSingleton<HMng>.I.sMbId;
        dic.Add("user", HSingleton<HMng>.I.UserTable.user.ToString());
        dic.Add("id", id);
        // Logs the character now held in the user table under the key "character".
        dic.Add("character", HSingleton<HMng>.I.UserTable.character.ToString());
        HSingleton<HEtcMng>.I.LogRequest.SendLog("3", "character change", HSingleton<HMng>.I.UserTable.user.ToString(), id, JsonWriter.Serialize(dic));
    }

    private void OnCharacterChangeFail()
    {
        Dictionary<string, string> dic = new Dictionary<string, string>();
        string id = HSingleton<YLoginMng>.I.LoginMethod == LOGIN_METHOD.E_1_FACEBOOK ? HSingleton<HMng>.I.sFbId : HSingleton<HMng>.I.sMbId;
        dic.Add("user", HSingleton<HMng>.I.UserTable.user.ToString());
        dic.Add("id", id);
        // Same payload as the success path, except that the character value sits under the key
        // "skill".
        dic.Add("skill", HSingleton<HMng>.I.UserTable.character.ToString());
        HSingleton<HEtcMng>.I.LogRequest.SendLog("4", "character change", HSingleton<HMng>.I.UserTable.user.ToString(), id, JsonWriter.Serialize(dic));
    }

    /// <summary>
    /// Left empty: an error result changes nothing on screen and sends no log.
    /// </summary>
    private void OnCharacterChangeError()
    {
    }
    #endregion

    #region CharacterBuyResult
    private void OnCharacterBuySuccess()
    {
        // Repaints the buttons now; Execute hides the slot's image and price on its next pass once
        // ownership is set.
        ChangeBtnState();

        Dictionary<string, string> dic = new Dictionary<string, string>();
        string id = HSingleton<YLoginMng>.I.LoginMethod == LOGIN_METHOD.E_1_FACEBOOK ? HSingleton<HMng>.I.sFbId : HSingleton<HMng>.I.sMbId;
        dic.Add("user", HSingleton<HMng>.I.UserTable.user.ToString());
        dic.Add("id", id);
        // sLastBuyCharacter is already a string and is logged as stored.
        dic.Add("character", HSingleton<HMng>.I.sLastBuyCharacter);
        dic.Add("gem", HSingleton<HMng>.I.UserTable.gem.ToString());
        HSingleton<HEtcMng>.I.LogRequest.SendLog("3", "character buy", HSingleton<HMng>.I.UserTable.user.ToString(), id, JsonWriter.Serialize(dic));
    }

    private void OnCharacterBuyFail()
    {
        // A failed buy only logs with code "4"; the buttons are not repainted here.
        Dictionary<string, string> dic = new Dictionary<string, string>();
        string id = HSingleton<YLoginMng>.I.LoginMethod == LOGIN_METHOD.E_1_FACEBOOK ? HSingleton<HMng>.I.sFbId : HSingleton<HMng>.I.sMbId;
        dic.Add("user", HSingleton<HMng>.I.UserTable.user.ToString());
        dic.Add("id", id);
        dic.Add("character", HSingleton<HMng>.I.sLastBuyCharacter);
        dic.Add("gem", HSingleton<HMng>.I.UserTable.gem.ToString());
        HSingleton<HEtcMng>.I.LogRequest.SendLog("4", "character buy", HSingleton<HMng>.I.UserTable.user.ToString(), id, JsonWriter.Serialize(dic));        
    }

    private void OnCharacterBuyError()
    {        
    }
    #endregion
}
