/*
 * Drives a third carrot defender's sprite animation from the shared carrot life in the stage
 * manager. Start seeds that life and a local copy from the E_D_CARROT_3_LIFE entry, takes the
 * third character name and sets the facing. Each Update keeps the copy in step with the shared
 * value, switches among FullHP, MidHP and LowHP by threshold, and leaves the Touch animation once
 * it stops. StateChange rebuilds and restarts the animation.
 */
using UnityEngine;

public class DCarrot2Prefab : MonoBehaviour
{
    /// <summary>
    /// Indexed by the enum value cast in StateChange, so the enum order must be FullHP, MidHP,
    /// LowHP, Touch.
    /// </summary>
    string[] sCharacterState =
    {
        "FullHP",
        "MidHP",
        "LowHP",
        "Touch",
    };

    private int nBasicHP;
    public UISpriteAnimation pSpriteAnimation;
    private string sCharacterName;
    private E_D_CHARACTER_STATE eCharacterState;
    public BoxCollider2D collider2D;

    void Start()
    {
        HSingleton<DCurStageMng>.I.nCarrotLife = HSingleton<DValueTableMng>.I.GetCharacterInfo(E_D_CHARACTER_INFO.E_D_CARROT_3_LIFE);
        nBasicHP = HSingleton<DValueTableMng>.I.GetCharacterInfo(E_D_CHARACTER_INFO.E_D_CARROT_3_LIFE);
        sCharacterName = HSingleton<DValueTableMng>.I.sCharacterInfoArray[2];
        eCharacterState = E_D_CHARACTER_STATE.E_D_FULLHP;
        // Both life values start equal, so the mismatch check in Update only fires after an
        // unflagged change.
        this.StateChange(true);

        // E_LEFT on the parent's creator component mirrors the sprite with an x scale of -1.
        if (this.transform.parent.GetComponent<DEndCarrotCreatePrefab>().eDir == E_H_DIR.E_LEFT)
        {
            this.pSpriteAnimation.transform.localScale = new Vector3(-1, 1, 1);
        }
    }

    // Update is called once per frame
    void Update()
    {
        #region 캐릭터 상태 변경
        // The flag marks an expected change. The copy takes the new life, the flag is cleared, and
        // bIsHeartDiscount is raised.
        if (HSingleton<DCurStageMng>.I.bIsChangeHP == true)
        {
            nBasicHP = HSingleton<DCurStageMng>.I.nCarrotLife;
            HSingleton<DCurStageMng>.I.bIsChangeHP = false;
            HSingleton<DCurStageMng>.I.bIsHeartDiscount = true;
        }
        else if (HSingleton<DCurStageMng>.I.nCarrotLife != 0 && nBasicHP != HSingleton<DCurStageMng>.I.nCarrotLife)
        {
            // A nonzero shared life that changed without the flag logs an error and opens a popup
            // whose button is "DGotoLoginSceneBtn". It repeats every frame while the values
            // differ.
            Debug.LogError("DCarrot2 Warning!" + HSingleton<DCurStageMng>.I.nCarrotLife + " : " + nBasicHP + " : " + HSingleton<DCurStageMng>.I.nCarrotLife);
            HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab("PopupOffset", Vector3.zero, HSingleton<HConfigMng>.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MESSAGE, 9), string.Empty, true, E_H_POPUPWINDOWTYPE.E_OK, "DGotoLoginSceneBtn", string.Empty);
        }

        if (eCharacterState != E_D_CHARACTER_STATE.E_D_TOUCH)
        {
            // HP of 10 or more is FullHP with the collider on, 6 to 9 is MidHP with it off, and
            // below 6 is LowHP with it unchanged. An HP of 5 gives LowHP. The animation restarts
            // only on an actual state change.
            if (nBasicHP >= 10)
            {
                if (eCharacterState != E_D_CHARACTER_STATE.E_D_FULLHP)
                {
                    collider2D.enabled = true;
                    eCharacterState = E_D_CHARACTER_STATE.E_D_FULLHP;
                    this.StateChange(true);
                }
            }
            else if (nBasicHP >= 6)
            {
                if (eCharacterState != E_D_CHARACTER_STATE.E_D_MIDHP)
                {
                    collider2D.enabled = false;
                    eCharacterState = E_D_CHARACTER_STATE.E_D_MIDHP;
                    this.StateChange(true);
                }
            }
            else
            {
                if (eCharacterState != E_D_CHARACTER_STATE.E_D_LOWHP)
                {
                    eCharacterState = E_D_CHARACTER_STATE.E_D_LOWHP;
                    this.StateChange(true);
                }
            }
        }

        // Touch does not loop, so once it ends this block restores the HP state with looping.
        if (this.pSpriteAnimation.isPlaying == false)
        {
            if (nBasicHP >= 10)
            {
                eCharacterState = E_D_CHARACTER_STATE.E_D_FULLHP;
            }
            else if (nBasicHP >= 6)
            {
                eCharacterState = E_D_CHARACTER_STATE.E_D_MIDHP;
            }
            else
            {
                eCharacterState = E_D_CHARACTER_STATE.E_D_LOWHP;
            }

            this.StateChange(true);
        }
        #endregion
    }
    
    void OnClick()
    {
        // A click during Touch is ignored. The first click raises bIsBtnClick.
        if (eCharacterState != E_D_CHARACTER_STATE.E_D_TOUCH)
        {
            HSingleton<DCurStageMng>.I.bIsBtnClick = true;
            eCharacterState = E_D_CHARACTER_STATE.E_D_TOUCH;
            this.StateChange(false);
        }
    }  

    public void StateChange(bool bIsLoop)
    {
        // The prefix is the character name plus the state suffix. Reset restarts playback with it.
        this.pSpriteAnimation.namePrefix = this.sCharacterName + sCharacterState[(int)eCharacterState];
        this.pSpriteAnimation.loop = bIsLoop;
        this.pSpriteAnimation.Reset();
    }
}
