/*
 * Upgrade ring for the tutorial tower. On enable it scales in and sets the upgrade button's state.
 * Start sizes the range circle and moves a button when the tower sits near the top or bottom.
 * Update refreshes the price label and button state every frame. Clicking upgrade switches the
 * tower controller to its "Upgrade" scene, resumes the timer and ends the tutorial on the first
 * upgrade, then closes the ring with the scale-down tween.
 */
using UnityEngine;

public class DTutoTowerUpgradeUI : MonoBehaviour
{
    public DTowerBaseController cMng;
    public UISprite RadiusSprite;

    public TweenScale ScaleUpTween;
    public TweenScale ScaleDownTween;

    public BoxCollider UpgradeBtnCollider;
    public UISprite UpgradeBtnSprite;

    Transform UpgradeBtnTrans;
    Transform DestroyBtnTrans;

    public UILabel PriceLabel;

    /// <summary>
    /// Makes the timer resume and the tutorial-state change happen only on the first successful
    /// upgrade.
    /// </summary>
    bool bIsFisrtUpgrade;

    /// <summary>
    /// Local position used to move a button sideways so it stays on screen.
    /// </summary>
    Vector3 v70X0YPosVec3 = new Vector3(70, 0, 0);

    void OnEnable()
    {
        // The scale-down tween is disabled after this, so the two tweens never drive the scale at
        // once.
        ScaleUpTween.enabled = true;
        ScaleUpTween.ResetToBeginning();
        ScaleUpTween.Play();

        ScaleDownTween.enabled = false;

        // Three button states: maxed (count 2) disabled with the end sprite, unaffordable disabled
        // with the up sprite, otherwise enabled.
        if (cMng.nUpgradeCount == 2)
        {
            UpgradeBtnCollider.enabled = false;
            UpgradeBtnSprite.spriteName = "IGTowerSelEndSprite";
        }
        else if (HSingleton<DCurStageMng>.I.nMoney < cMng.UpgradeMoney)
        {
            UpgradeBtnCollider.enabled = false;
            UpgradeBtnSprite.spriteName = "IGTowerSelUpSprite";
        }
        else
        {
            UpgradeBtnCollider.enabled = true;
            UpgradeBtnSprite.spriteName = "IGTowerSelUpBTN";
        }
    }
    
    void Awake()
    {
        // Found in Awake so Start can move them; FindChild returns null if a child is missing.
        UpgradeBtnTrans = transform.FindChild("UpgradeBtn");
        DestroyBtnTrans = transform.FindChild("DestroyBtn");
    }

	void Start () 
    {
        // The circle is a diameter, so an attack distance of 100 gives a 200 by 200 sprite.
        RadiusSprite.width = cMng.nAttackDistance * 2;
        RadiusSprite.height = cMng.nAttackDistance * 2;

        // At y 170 or above the upgrade button moves to (70,0,0); below -140 the destroy button
        // does; in between neither moves.
        if ( transform.parent.transform.localPosition.y >= 170.0f )
        {
            UpgradeBtnTrans.localPosition = v70X0YPosVec3;
        }
        else if ( transform.parent.transform.localPosition.y < -140.0f )
        {
            DestroyBtnTrans.localPosition = v70X0YPosVec3;
        }
    }

    void Update()
    {
        if (cMng.nUpgradeCount == 2)
        {
            // A maxed tower shows a fixed completion text instead of a price.
            PriceLabel.text = "완료";
        }
        else
        {
            PriceLabel.text = cMng.UpgradeMoney.ToString();
        }


        // Repeats the OnEnable check every frame so the button reacts as money changes.
        if (cMng.nUpgradeCount == 2)
        {
            UpgradeBtnCollider.enabled = false;
            UpgradeBtnSprite.spriteName = "IGTowerSelEndSprite";
        }
        else if (HSingleton<DCurStageMng>.I.nMoney < cMng.UpgradeMoney)
        {
            UpgradeBtnCollider.enabled = false;
            UpgradeBtnSprite.spriteName = "IGTowerSelUpSprite";
        }
        else
        {
            UpgradeBtnCollider.enabled = true;
            UpgradeBtnSprite.spriteName = "IGTowerSelUpBTN";
        }
    }

    public void UpgradTower()
    {
        DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_TW_UPGRADE);

        // The range may change with the upgrade, so the circle is resized from the current attack
        // distance.
        RadiusSprite.width = cMng.nAttackDistance * 2;
        RadiusSprite.height = cMng.nAttackDistance * 2;
    }

    // 타워 업그레이드 버튼
    void UpgradeBtnClick()
    {
        if (cMng.nUpgradeCount < 2) // 최대 레벨이 아니면
        {
            // FindScene returns -1 when no "Upgrade" scene exists, and then nothing changes.
            int Result = cMng.FindScene("Upgrade");
            if (Result != -1)
            {
                cMng.ChangeScene(Result);

                // Skipped while paused, so the timer is not resumed over an active pause.
                if (bIsFisrtUpgrade == false && HSingleton<DCurStageMng>.I.bIsPause == false)
                {
                    DGameTimer.I.Resume();

                    bIsFisrtUpgrade = true;

                    HSingletonScene<DTutorialStateMng>.I.ChangeScene("DTutorialNoneScene");
                }

                // 타워 업그레이드 튜토리얼 버튼 오브젝트는 삭제된다.
                HSingleton<HPrefabMng>.I.DestroyPrefab("9_Tutorial/TowerUpgradeScene/DUpgradeTutorial_2_PopupPrefab(Clone)");
            }
        }
        // Runs on every click, so the ring closes even when the tower is maxed or the scene was
        // not found.
        CloseUI();
    }

    public void CloseUI()
    {
        ScaleUpTween.enabled = false;

        ScaleDownTween.enabled = true;
        ScaleDownTween.ResetToBeginning();
        ScaleDownTween.Play();
    }
}
