/*
 * Four near-identical button behaviours drive skill slots 1 to 4, and each uses one index for
 * bSkillUnlock, SkillSlot, nSkillIndex and GetIntentionCalc. Start locks a button whose skill is
 * not unlocked (Skill2Btn also in loop mode), hiding its sprites and disabling its collider for
 * the rest of the scene. While unlocked, Update mirrors the slot count and runs a 60-unit cooldown
 * measured against DefaultGameTime. A click with no charges pauses the timer and opens the buy
 * popup. Otherwise it starts the cooldown, reports the use through the guest or regular request
 * object and applies the skill through DCurStageMng.
 */
using UnityEngine;

public class Skill2Btn : MonoBehaviour 
{
	//Skill 2~5.
	//================================
	
	public BoxCollider bCollider;
	/// <summary>
	/// This stays true from a click until DefaultGameTime has fallen 60 below fCoolTime.
	/// </summary>
	public bool bIsCooltime = false;
	/// <summary>
	/// BGSprite and FGSprite show only while charges remain, and FGSprite's fill is the cooldown
	/// overlay.
	/// </summary>
	public UISprite BGSprite;
	public UISprite FGSprite;
	
	/// <summary>
	/// Holds DefaultGameTime at the last successful click and matters only while bIsCooltime is
	/// true.
	/// </summary>
	private float fCoolTime = 0.0f;
	public UISprite DefaultSprite;
	public GameObject ItemBuyBtn;
	public UILabel SkillCount;
	public bool bIsLock = false;
	public UIButton SkillBtn;
	
	private Animation Btn_Anim;
	// Use this for initialization
	void Start () 
	{
		// The Animation is taken from the parent, so the parent must carry one or Play throws on
		// click.
		Btn_Anim = gameObject.transform.parent.gameObject.GetComponent<Animation>();
		fCoolTime = 0.0f;
		// Loop mode locks this slot even when it is unlocked. bIsLock is never cleared here, so
		// Update skips the button for the rest of the scene.
		if(false == HSingleton<HMng>.I.bSkillUnlock[1] || true == HSingleton<DCurStageMng>.I.m_bIsLoop)
		{
			DefaultSprite.spriteName = "SkillUnLock";
			ItemBuyBtn.SetActive(false);
			bCollider.enabled = false;
			FGSprite.enabled = false;
			BGSprite.enabled = false;
			bIsLock = true;
		}
		
		FGSprite.fillAmount= 0.0f;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(false == bIsLock)
		{
			// With no charges the collider stays on, so a click reaches OnClick and opens the buy
			// popup.
			if(0 >= HSingleton<HMng>.I.UserTable.SkillSlot[1])
			{
				bCollider.enabled = true;
				FGSprite.enabled = false;
				BGSprite.enabled = false;
				SkillCount.text = "0";
			}
			else
			{
						
				BGSprite.enabled = true;
				FGSprite.enabled = true;
				SkillCount.text = HSingleton<HMng>.I.UserTable.SkillSlot[1].ToString();
				// The cooldown ends only when DefaultGameTime is 60 or more below the click value:
				// a click at 300 ends at 240 or lower.
				if(true == bIsCooltime && fCoolTime - (float)DGameTimer.I.DefaultGameTime >= 60.0f)
				{
					bIsCooltime = false;
					bCollider.enabled = true;
					FGSprite.fillAmount = 0.0f;
					SkillBtn.SetState(UIButtonColor.State.Normal, false);
				}
				else if(true == bIsCooltime)
				{
					bCollider.enabled = false;
					// The fill shows the remaining cooldown: clicked at 300 and now at 285,
					// elapsed time is 15, so the fill is 45/60 = 0.75.
					FGSprite.fillAmount = (60.0f - (fCoolTime - (float)DGameTimer.I.DefaultGameTime))/60.0f;
				}
			}
		}
	}
	
	void OnClick()
	{
		if(0 >= HSingleton<HMng>.I.UserTable.SkillSlot[1])
		{
			// nSkillIndex is set right after creation. The timer is paused and bIsCreatePausePopup
			// raised while the popup is shown, and DResumeBtn clears that flag.
			HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset",E_H_RESOURCELOAD.E_4_GameScene,"5_UI/BuyPopup/DSkillBuyPopupPrefab",string.Empty, string.Empty).GetComponent<DSkillBuyPopupPrefab>().nSkillIndex = 1;
			DGameTimer.I.Pause();
			HSingleton<DCurStageMng>.I.bIsCreatePausePopup = true;
		}
		else
		{
			Btn_Anim.Play();
			HSingleton<DCurStageMng>.I.bIsBtnClick = true;
			// Starts the cooldown, and the collider is turned off by the next Update.
			fCoolTime = (float)DGameTimer.I.DefaultGameTime;
			bIsCooltime = true;
			
			// Guest players report through dGameRequest and others through GameRequest, and both
			// get the user id and the computed value for slot 1.
			if(HSingleton<HMng>.I.bIsGuestMode)
			{
				HSingleton<HEtcMng>.I.dGameRequest.SendGameSkill(HSingleton<HMng>.I.UserTable.user.ToString(), HSingleton<HMng>.I
				                                        .GetIntentionCalc(E_D_INTENTION_INFO.E_D_INTENTION_SKILL,1).ToString());
			}
			else
			{
			HSingleton<HEtcMng>.I.GameRequest.SendGameSkill(HSingleton<HMng>.I.UserTable.user.ToString(), HSingleton<HMng>.I
			                                        .GetIntentionCalc(E_D_INTENTION_INFO.E_D_INTENTION_SKILL,1).ToString());
			}
			// Slot 1 adds life, and the charge count is not changed here.
			HSingleton<DCurStageMng>.I.SetLifePlus();
		}
	}
}

public class Skill3Btn : MonoBehaviour 
{
	//Skill 2~5.
	//================================
	
	public BoxCollider bCollider;
	public bool bIsCooltime = false;
	public UISprite BGSprite;
	public UISprite FGSprite;
	
	private float fCoolTime = 0.0f;
	public UISprite DefaultSprite;
	public GameObject ItemBuyBtn;
	public UILabel SkillCount;
	public bool bIsLock = false;
	public UIButton SkillBtn;
	private Animation Btn_Anim;
	// Use this for initialization
	void Start () 
	{
		Btn_Anim = gameObject.transform.parent.gameObject.GetComponent<Animation>();
		// Unlike Skill2Btn, loop mode does not lock this slot; only bSkillUnlock[2] does.
		if(false == HSingleton<HMng>.I.bSkillUnlock[2])
		{
			DefaultSprite.spriteName = "SkillUnLock";
			ItemBuyBtn.SetActive(false);
			FGSprite.enabled = false;
			BGSprite.enabled = false;
			bCollider.enabled = false;
			bIsLock = true;
		}
		
		FGSprite.fillAmount= 0.0f;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(false == bIsLock)
		{
			// The same count and cooldown rules as Skill2Btn apply, indexed by slot 2.
			if(0 >= HSingleton<HMng>.I.UserTable.SkillSlot[2])
			{
				bCollider.enabled = true;
				FGSprite.enabled = false;
				BGSprite.enabled = false;
				SkillCount.text = "0";
			}
			else
			{
						
				BGSprite.enabled = true;
				FGSprite.enabled = true;
				SkillCount.text = HSingleton<HMng>.I.UserTable.SkillSlot[2].ToString();
				if(true == bIsCooltime && fCoolTime - (float)DGameTimer.I.DefaultGameTime >= 60.0f)
				{
					bIsCooltime = false;
					bCollider.enabled = true;
					FGSprite.fillAmount = 0.0f;
					SkillBtn.SetState(UIButtonColor.State.Normal, false);
				}
				else if(true == bIsCooltime)
				{
					bCollider.enabled = false;
					// Clicked at 120 and now at 90, the fill is (60 - 30)/60 = 0.5.
					FGSprite.fillAmount = (60.0f - (fCoolTime - (float)DGameTimer.I.DefaultGameTime))/60.0f;
				}
			}
		}
	}
	
	void OnClick()
	{
		if(0 >= HSingleton<HMng>.I.UserTable.SkillSlot[2])
		{
			// Opens the buy popup for slot 2 and pauses the timer.
			HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset",E_H_RESOURCELOAD.E_4_GameScene,"5_UI/BuyPopup/DSkillBuyPopupPrefab", string.Empty, string.Empty).
				GetComponent<DSkillBuyPopupPrefab>().nSkillIndex = 2;
			DGameTimer.I.Pause();
			HSingleton<DCurStageMng>.I.bIsCreatePausePopup = true;
		}
		else
		{
			Btn_Anim.Play();
			HSingleton<DCurStageMng>.I.bIsBtnClick = true;
			fCoolTime = (float)DGameTimer.I.DefaultGameTime;
			bIsCooltime = true;
			
			if(HSingleton<HMng>.I.bIsGuestMode)
			{
				HSingleton<HEtcMng>.I.dGameRequest.SendGameSkill(HSingleton<HMng>.I.UserTable.user.ToString(), HSingleton<HMng>.I
				                                        .GetIntentionCalc(E_D_INTENTION_INFO.E_D_INTENTION_SKILL,2).ToString());
			}
			else
			{
			HSingleton<HEtcMng>.I.GameRequest.SendGameSkill(HSingleton<HMng>.I.UserTable.user.ToString(), HSingleton<HMng>.I
			                                        .GetIntentionCalc(E_D_INTENTION_INFO.E_D_INTENTION_SKILL,2).ToString());
			}
			// Slot 2 applies the attack-speed boost through DCurStageMng.
			HSingleton<DCurStageMng>.I.SetAttackSpdUp();
		}
	}
}

public class Skill4Btn : MonoBehaviour 
{
	//Skill 2~5.
	//================================
	
	public BoxCollider bCollider;
	public bool bIsCooltime = false;
	public UISprite BGSprite;
	public UISprite FGSprite;
	
	private float fCoolTime = 0.0f;
	public UISprite DefaultSprite;
	public GameObject ItemBuyBtn;
	public UILabel SkillCount;
	public bool bIsLock = false;
	public UIButton SkillBtn;
	private Animation Btn_Anim;
	// Use this for initialization
	void Start () 
	{
		Btn_Anim = gameObject.transform.parent.gameObject.GetComponent<Animation>();
		// Locked only by bSkillUnlock[3]; a locked button keeps its collider off and its Update
		// does nothing.
		if(false == HSingleton<HMng>.I.bSkillUnlock[3])
		{
			DefaultSprite.spriteName = "SkillUnLock";
			ItemBuyBtn.SetActive(false);
			bCollider.enabled = false;
			FGSprite.enabled = false;
			BGSprite.enabled = false;
			bIsLock = true;
		}
		
		FGSprite.fillAmount= 0.0f;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(false == bIsLock)
		{
			if(0 >= HSingleton<HMng>.I.UserTable.SkillSlot[3])
			{
				bCollider.enabled = true;
				FGSprite.enabled = false;
				BGSprite.enabled = false;
				SkillCount.text = "0";
			}
			else
			{
						
				BGSprite.enabled = true;
				FGSprite.enabled = true;
				SkillCount.text = HSingleton<HMng>.I.UserTable.SkillSlot[3].ToString();
				// Ready again once DefaultGameTime is 60 below fCoolTime, and SetState returns the
				// button to its normal look.
				if(true == bIsCooltime && fCoolTime - (float)DGameTimer.I.DefaultGameTime >= 60.0f)
				{
					bIsCooltime = false;
					bCollider.enabled = true;
					FGSprite.fillAmount = 0.0f;
					SkillBtn.SetState(UIButtonColor.State.Normal, false);
				}
				else if(true == bIsCooltime)
				{
					bCollider.enabled = false;
					FGSprite.fillAmount = (60.0f - (fCoolTime - (float)DGameTimer.I.DefaultGameTime))/60.0f;
				}
			}
		}
	}
	
	void OnClick()
	{
		if(0 >= HSingleton<HMng>.I.UserTable.SkillSlot[3])
		{
			// Opens the buy popup for slot 3, and the timer is paused here.
			HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset",E_H_RESOURCELOAD.E_4_GameScene,"5_UI/BuyPopup/DSkillBuyPopupPrefab", string.Empty, string.Empty).
				GetComponent<DSkillBuyPopupPrefab>().nSkillIndex = 3;
			DGameTimer.I.Pause();
			HSingleton<DCurStageMng>.I.bIsCreatePausePopup = true;
		}
		else
		{
			Btn_Anim.Play();
			HSingleton<DCurStageMng>.I.bIsBtnClick = true;
			fCoolTime = (float)DGameTimer.I.DefaultGameTime;
			// Repeated clicks are blocked only once Update disables the collider on the next
			// frame.
			bIsCooltime = true;
			
			if(HSingleton<HMng>.I.bIsGuestMode)
			{
				HSingleton<HEtcMng>.I.dGameRequest.SendGameSkill(HSingleton<HMng>.I.UserTable.user.ToString(), HSingleton<HMng>.I
				                                        .GetIntentionCalc(E_D_INTENTION_INFO.E_D_INTENTION_SKILL,3).ToString());
			}
			else
			{
			HSingleton<HEtcMng>.I.GameRequest.SendGameSkill(HSingleton<HMng>.I.UserTable.user.ToString(), HSingleton<HMng>.I
			                                        .GetIntentionCalc(E_D_INTENTION_INFO.E_D_INTENTION_SKILL,3).ToString());
			}
			// Slot 3's effect is applied after the use has been reported.
			HSingleton<DCurStageMng>.I.SetFreezing();
		}
	}
}

public class Skill5Btn : MonoBehaviour 
{
	//Skill 2~5.
	//================================
	
	public BoxCollider bCollider;
	public bool bIsCooltime = false;
	public UISprite BGSprite;
	public UISprite FGSprite;
	
	private float fCoolTime = 0.0f;
	public UISprite DefaultSprite;
	public GameObject ItemBuyBtn;
	public UILabel SkillCount;
	public bool bIsLock = false;
	public UIButton SkillBtn;
	private Animation Btn_Anim;
	// Use this for initialization
	void Start () 
	{
		Btn_Anim = gameObject.transform.parent.gameObject.GetComponent<Animation>();
		// Slot 4 is locked only by bSkillUnlock[4].
		if(false == HSingleton<HMng>.I.bSkillUnlock[4])
		{
			DefaultSprite.spriteName = "SkillUnLock";
			ItemBuyBtn.SetActive(false);
			bCollider.enabled = false;
			FGSprite.enabled = false;
			BGSprite.enabled = false;
			bIsLock = true;
		}
		
		FGSprite.fillAmount= 0.0f;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(false == bIsLock)
		{
			// A zero or negative count hides both sprites and shows "0".
			if(0 >= HSingleton<HMng>.I.UserTable.SkillSlot[4])
			{
				bCollider.enabled = true;
				FGSprite.enabled = false;
				BGSprite.enabled = false;
				SkillCount.text = "0";
			}
			else
			{
						
				BGSprite.enabled = true;
				FGSprite.enabled = true;
				SkillCount.text = HSingleton<HMng>.I.UserTable.SkillSlot[4].ToString();
				if(true == bIsCooltime && fCoolTime - (float)DGameTimer.I.DefaultGameTime >= 60.0f)
				{
					bIsCooltime = false;
					bCollider.enabled = true;
					FGSprite.fillAmount = 0.0f;
					SkillBtn.SetState(UIButtonColor.State.Normal, false);
				}
				else if(true == bIsCooltime)
				{
					bCollider.enabled = false;
					// Clicked at 200 and now at 155, the fill is (60 - 45)/60 = 0.25.
					FGSprite.fillAmount = (60.0f - (fCoolTime - (float)DGameTimer.I.DefaultGameTime))/60.0f;
				}
			}
		}
	}
	
	void OnClick()
	{
		if(0 >= HSingleton<HMng>.I.UserTable.SkillSlot[4])
		{
			// Opens the buy popup for slot 4, and the timer is paused.
			HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset",E_H_RESOURCELOAD.E_4_GameScene,"5_UI/BuyPopup/DSkillBuyPopupPrefab", string.Empty, string.Empty).
				GetComponent<DSkillBuyPopupPrefab>().nSkillIndex = 4;
			DGameTimer.I.Pause();
			HSingleton<DCurStageMng>.I.bIsCreatePausePopup = true;
		}
		else
		{
			Btn_Anim.Play();
			HSingleton<DCurStageMng>.I.bIsBtnClick = true;
			fCoolTime = (float)DGameTimer.I.DefaultGameTime;
			// Starts the 60-unit cooldown for slot 4.
			bIsCooltime = true;
			
			if(HSingleton<HMng>.I.bIsGuestMode)
			{
				HSingleton<HEtcMng>.I.dGameRequest.SendGameSkill(HSingleton<HMng>.I.UserTable.user.ToString(), HSingleton<HMng>.I
				                                        .GetIntentionCalc(E_D_INTENTION_INFO.E_D_INTENTION_SKILL,4).ToString());
			}
			else
			{
			HSingleton<HEtcMng>.I.GameRequest.SendGameSkill(HSingleton<HMng>.I.UserTable.user.ToString(), HSingleton<HMng>.I
			                                        .GetIntentionCalc(E_D_INTENTION_INFO.E_D_INTENTION_SKILL,4).ToString());
			}
			// Slot 4's effect is applied after the use has been reported.
			HSingleton<DCurStageMng>.I.SetMultiSlow();
		}
	}
}
