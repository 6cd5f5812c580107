/*
 * Button for the first skill. Start locks it when that skill isn't unlocked or the stage is in
 * loop mode. Update shows the owned count and runs a 60-unit cooldown measured against the game
 * timer. A click with no skills left opens the buy popup and pauses the timer. A click with skills
 * left records the time, sends a skill-use request, starts the cooldown and calls SetMeteor on the
 * stage manager.
 */
using UnityEngine;

public class Skill1Btn : MonoBehaviour {

    public BoxCollider bCollider;
    public bool bIsCooltime;

    public UISprite BGSprite;
    public UISprite FGSprite;
    public UISprite DefaultSprite;
    
    private float fCoolTime;

    public GameObject ItemBuyBtn;

    public UILabel SkillCount;

    public bool bIsLock = false;

    public UIButton SkillBtn;

    Animation Btn_Anim;

	// Use this for initialization
	void Start () {
        // The click animation lives on the parent object, not on this button.
        Btn_Anim = gameObject.transform.parent.gameObject.GetComponent<Animation>();
        if (HSingleton<HMng>.I.bSkillUnlock[0] == false || HSingleton<DCurStageMng>.I.m_bIsLoop)
        {
            DefaultSprite.spriteName = "SkillUnLock";
            ItemBuyBtn.SetActive(false);
            bCollider.enabled = false;
            FGSprite.enabled = false;
            BGSprite.enabled = false;
            // Once locked, Update skips everything, so the button stays inert for the rest of the
            // stage.
            bIsLock = true;
        }
        FGSprite.fillAmount = 0;
	}
	
	// Update is called once per frame
	void Update () {
        if (!bIsLock)
        {
            if (HSingleton<HMng>.I.UserTable.SkillSlot[0]<1)
            {
                // With no skills left, the collider stays on so a click can reach the buy popup;
                // the cooldown overlay is hidden.
                bCollider.enabled = true;
                FGSprite.enabled = false;
                BGSprite.enabled = false;              
                SkillCount.text = "0";
            }
            else
            {
                BGSprite.enabled = true;
                FGSprite.enabled = true;
                SkillCount.text = HSingleton<HMng>.I.UserTable.SkillSlot[0].ToString();
                if (bIsCooltime)
                {
                    // Elapsed time is the click time minus the current DefaultGameTime, which
                    // grows as the timer falls.
                    if (fCoolTime - (float)DGameTimer.I.DefaultGameTime >= 60)
                    {
                        bIsCooltime = false;
                        bCollider.enabled = true;
                        FGSprite.fillAmount = 0;
                        SkillBtn.SetState(UIButtonColor.State.Normal,false);
                        return;
                    }
                    else
                    {
                        bCollider.enabled = false;
                        // The overlay starts full and drains as time passes. For example, 15 units
                        // elapsed gives (60 - 15) / 60 = 0.75.
                        FGSprite.fillAmount = (60 - (fCoolTime - (float)DGameTimer.I.DefaultGameTime))/60;
                    }
                }
            }
        }
    }
    void OnClick()
    {
        if(HSingleton<HMng>.I.UserTable.SkillSlot[0]<=0)
        {
            GameObject go = HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_4_GameScene,
              "5_UI/BuyPopup/DSkillBuyPopupPrefab", string.Empty, string.Empty);
            // The index is set right after creation so the popup's Start, which runs later, reads
            // skill 0's price and sprites.
            go.GetComponent<DSkillBuyPopupPrefab>().nSkillIndex = 0;
            DGameTimer.I.Pause();
            HSingleton<DCurStageMng>.I.bIsCreatePausePopup = true;
        }
        else
        {
            Btn_Anim.Play();
            HSingleton<DCurStageMng>.I.bIsBtnClick = true;
            // The cooldown timestamp is taken before the request is sent, so the countdown begins
            // at the click.
            fCoolTime = (float)DGameTimer.I.DefaultGameTime;
            if (!HSingleton<HMng>.I.bIsGuestMode)
            {
                HSingleton<HEtcMng>.I.GameRequest.SendGameSkill(HSingleton<HMng>.I.UserTable.user.ToString(), HSingleton<HMng>.I.GetIntentionCalc(E_D_INTENTION_INFO.E_D_INTENTION_SKILL, 0).ToString());
            }
            else
            {
                HSingleton<HEtcMng>.I.dGameRequest.SendGameSkill(HSingleton<HMng>.I.UserTable.user.ToString(), HSingleton<HMng>.I.GetIntentionCalc(E_D_INTENTION_INFO.E_D_INTENTION_SKILL, 0).ToString());

            }

            bIsCooltime = true;
            HSingleton<DCurStageMng>.I.SetMeteor();
        }
    }

}
