/*
 * Third help tab: shows sixteen tower icon slots, real icons for towers the player's stage has
 * unlocked and placeholders for the rest. A click on an unlocked icon, relayed by MThirdTapBtnMng,
 * records the button and raises bAcitve. The next Execute swaps the title image for that button
 * and moves the target frame onto the icon's offset. Enter and Exit create and destroy the same
 * prefab names, both built from nGetTowers.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class MTutorialThirdTapState : HState
{
    #region [Vars]
    /// <summary>
    /// Raised by an accepted click and cleared at the end of Execute, so each click causes exactly
    /// one title swap.
    /// </summary>
    bool bAcitve = false;
    E_M_THIRD_BTN_STATE eState_Btn = E_M_THIRD_BTN_STATE.E_M_THIRD_BTN_1;
    /// <summary>
    /// Button whose title image is currently shown; Execute and Exit build the title's clone name
    /// from it in order to destroy it.
    /// </summary>
    E_M_THIRD_BTN_STATE epreState_Btn = E_M_THIRD_BTN_STATE.E_M_THIRD_BTN_1;

    /// <summary>
    /// The target frame instance, which Execute reparents under the clicked icon's offset.
    /// </summary>
    GameObject pTargetRect_GameObject;

    /// <summary>
    /// Number of unlocked towers. It decides which slots get real icons and which buttons respond,
    /// and it must not change between Enter and Exit, since both build names from it.
    /// </summary>
    int nGetTowers = 0;

    #endregion
    #region [Func]
    /// <summary>
    /// Returns the pieces of strTarget split at any of the given characters.
    /// </summary>
    string[] GetSplit(string strTarget, char[] cSplitName)
    {
        string[] NameArray = strTarget.Split(cSplitName);
        return NameArray;
    }
    #endregion
    #region [Main]
    public override void Enter()
    {
        HSingletonScene<MTutorialUIStateMng>.I.ChangeTapState(E_M_TAP_KEY_STATE.E_M_TAP_KEY_THIRD);

        List<string> nGetTowerList = new List<string>();
        // Counts towers from index 0 while their open-stage value is at most UserTable.stage,
        // stopping at the first larger one; the loop bound is the table value at index 16. For
        // example, stage 5 with values 1, 3, 6 stops at index 2, giving 2 towers.
        for (int i = 0; i < HSingleton<DValueTableMng>.I.GetTowerOpenStageInfo(16); i++)
        {
            if (HSingleton<DValueTableMng>.I.GetTowerOpenStageInfo(0 + i) > HSingleton<HMng>.I.UserTable.stage)
            {
                break;
            }
            // Only the count of this list is kept; the names are not used afterwards.
            nGetTowerList.Add(HSingleton<DValueTableMng>.I.GetTowerNameInfo((E_D_TOWER_NAME_IFNO)(0 + i)));
        }

        nGetTowers = nGetTowerList.Count;

        // Resets the shown-button record to the first button on each entry, since later destroys
        // name the title by this value.
        epreState_Btn = E_M_THIRD_BTN_STATE.E_M_THIRD_BTN_1;

        // Target
        pTargetRect_GameObject = HSingleton<HPrefabMng>.I.CreatePrefab(
                "UIObject0Offset",
                E_H_RESOURCELOAD.E_3_StageSelectScene,
                "UI/HelpScene/ThirdTap/MUITargetPrefab",
                new Vector3(0, 0, 0),
                new Vector2(1, 1),
                string.Empty,
                string.Empty
            );
        HSingleton<HPrefabMng>.I.CreatePrefab(
                "UIShapeOffset",
                E_H_RESOURCELOAD.E_3_StageSelectScene,
                "UI/HelpScene/ThirdTap/MUIShapePrefab",
                new Vector3(0, 0, 0),
                new Vector2(1, 1),
                string.Empty,
                string.Empty
            );
        HSingleton<HPrefabMng>.I.CreatePrefab(
                "UISallMoneyImgOffset",
                E_H_RESOURCELOAD.E_3_StageSelectScene,
                "UI/HelpScene/ThirdTap/MUISallMoneyImgPrefab",
                new Vector3(0, 0, 0),
                new Vector2(1, 1),
                string.Empty,
                string.Empty
            );
        // Initial title image is numbered 0; later titles are numbered by (int)eState_Btn.
        HSingleton<HPrefabMng>.I.CreatePrefab(
                "UITitleImgOffset",
                E_H_RESOURCELOAD.E_3_StageSelectScene,
                "UI/HelpScene/ThirdTap/TitleImg/MUITitleImg0Prefab",
                new Vector3(0, 0, 0),
                new Vector2(1, 1),
                string.Empty,
                string.Empty
            );
        // Btn
        for (int i = 0; i < 16; i++ )
        {
            // Slots below nGetTowers load icon prefab i. The rest all load prefab 16, named NoSlot
            // plus their distance past the last tower; for example, nGetTowers 10 gives NoSlot0 to
            // NoSlot5 in slots 10 to 15.
            if (i < nGetTowers)
            {
                HSingleton<HPrefabMng>.I.CreatePrefab(
                    "UIObject" + i + "Offset",
                    E_H_RESOURCELOAD.E_3_StageSelectScene,
                    "UI/HelpScene/ThirdTap/IconImg/MUIObject" + i + "Prefab",
                    new Vector3(0, 0, 0),
                    new Vector2(1, 1),
                    string.Empty,
                    string.Empty
                );
            }
            else
            {
                HSingleton<HPrefabMng>.I.CreatePrefab(
                    "UIObject" + i + "Offset",
                    E_H_RESOURCELOAD.E_3_StageSelectScene,
                    "UI/HelpScene/ThirdTap/IconImg/MUIObject" + 16 + "Prefab",
                    new Vector3(0, 0, 0),
                    new Vector2(1, 1),
                    "NoSlot" + (i - nGetTowers),
                    string.Empty
                );
            }
            
        }
    }
    public override void Execute(float fDt)
    {
        // 비활성화 상태면 나간다.
        if (!bAcitve)
        {
            return;
        }

        // 기존 파일을 지우고.
        HSingleton<HPrefabMng>.I.DestroyPrefab("UI/HelpScene/ThirdTap/TitleImg/MUITitleImg" 
            + ((int)epreState_Btn).ToString() + "Prefab(Clone)");

        // 새로운 버튼번호 경로를 알아낸 후.
        epreState_Btn = eState_Btn;

        // 버튼 클릭에 따라 타이틀 이미지 생성
        HSingleton<HPrefabMng>.I.CreatePrefab(
        "UITitleImgOffset",
        E_H_RESOURCELOAD.E_3_StageSelectScene,
        "UI/HelpScene/ThirdTap/TitleImg/MUITitleImg" + ((int)epreState_Btn).ToString() + "Prefab",
        new Vector3(0, 0, 0),
        new Vector2(1, 1),
        string.Empty,
        string.Empty
        );

        // 타겟 렉트를 버튼이 타겟이 되게 하며 위치를 클릭된 버튼으로 이동 시킨다. 
        pTargetRect_GameObject.transform.parent = GameObject.Find("UIObject" + ((int)eState_Btn).ToString() + "Offset").transform;
        // After reparenting, clears x and y so the frame sits on the icon offset's origin; z is
        // left unchanged.
        Vector3 vec = pTargetRect_GameObject.transform.localPosition;
        vec.x = 0;
        vec.y = 0;
        pTargetRect_GameObject.transform.localPosition = vec;

        bAcitve = false;
    }
    public override void Exit()
    {
        // Mirrors Enter's naming, with real icons by prefab path and placeholders by NoSlot index,
        // so with the same nGetTowers every created slot is found.
        for (int i = 0; i < 16; i++ )
        {
            if (i < nGetTowers)
            {
                HSingleton<HPrefabMng>.I.DestroyPrefab("UI/HelpScene/ThirdTap/IconImg/MUIObject" + i + "Prefab(Clone)");
            }
            else
            {
                HSingleton<HPrefabMng>.I.DestroyPrefab("NoSlot" + (i - nGetTowers) + "(Clone)");
            }
        }

        HSingleton<HPrefabMng>.I.DestroyPrefab("UI/HelpScene/ThirdTap/MUIShapePrefab(Clone)");
        HSingleton<HPrefabMng>.I.DestroyPrefab("UI/HelpScene/ThirdTap/MUISallMoneyImgPrefab(Clone)");
        // Removes whichever title image is shown, named from epreState_Btn.
        HSingleton<HPrefabMng>.I.DestroyPrefab("UI/HelpScene/ThirdTap/TitleImg/MUITitleImg" + ((int)epreState_Btn).ToString() + "Prefab(Clone)");
        HSingleton<HPrefabMng>.I.DestroyPrefab("UI/HelpScene/ThirdTap/MUITargetPrefab(Clone)");
    }
    void OnDestroy()
    {
        // Runs the same cleanup when the component is destroyed.
        Exit();
    }
    #endregion

    #region [BtnEvent]
    /// <summary>
    /// Each OnClick_BtnN rejects the click while nGetTowers is below N, so with 3 towers the
    /// buttons Btn4 to Btn16 do nothing.
    /// </summary>
    public void OnClick_Btn1()
    {
        if (nGetTowers < 1)
        {
            return;
        }
        eState_Btn = E_M_THIRD_BTN_STATE.E_M_THIRD_BTN_1;
        bAcitve = true;
    }
    public void OnClick_Btn2()
    {
        if (nGetTowers < 2)
        {
            return;
        }
        eState_Btn = E_M_THIRD_BTN_STATE.E_M_THIRD_BTN_2;
        bAcitve = true;
    }
    public void OnClick_Btn3()
    {
        if (nGetTowers < 3)
        {
            return;
        }
        eState_Btn = E_M_THIRD_BTN_STATE.E_M_THIRD_BTN_3;
        bAcitve = true;
    }
    public void OnClick_Btn4()
    {
        if (nGetTowers < 4)
        {
            return;
        }
        eState_Btn = E_M_THIRD_BTN_STATE.E_M_THIRD_BTN_4;
        bAcitve = true;
    }
    public void OnClick_Btn5()
    {
        if (nGetTowers < 5)
        {
            return;
        }
        eState_Btn = E_M_THIRD_BTN_STATE.E_M_THIRD_BTN_5;
        bAcitve = true;
    }
    public void OnClick_Btn6()
    {
        if (nGetTowers < 6)
        {
            return;
        }
        eState_Btn = E_M_THIRD_BTN_STATE.E_M_THIRD_BTN_6;
        bAcitve = true;
    }
    public void OnClick_Btn7()
    {
        if (nGetTowers < 7)
        {
            return;
        }
        eState_Btn = E_M_THIRD_BTN_STATE.E_M_THIRD_BTN_7;
        bAcitve = true;
    }
    public void OnClick_Btn8()
    {
        if (nGetTowers < 8)
        {
            return;
        }
        eState_Btn = E_M_THIRD_BTN_STATE.E_M_THIRD_BTN_8;
        bAcitve = true;
    }
    public void OnClick_Btn9()
    {
        if (nGetTowers < 9)
        {
            return;
        }
        eState_Btn = E_M_THIRD_BTN_STATE.E_M_THIRD_BTN_9;
        bAcitve = true;
    }
    public void OnClick_Btn10()
    {
        if (nGetTowers < 10)
        {
            return;
        }
        eState_Btn = E_M_THIRD_BTN_STATE.E_M_THIRD_BTN_10;
        bAcitve = true;
    }
    public void OnClick_Btn11()
    {
        if (nGetTowers < 11)
        {
            return;
        }
        eState_Btn = E_M_THIRD_BTN_STATE.E_M_THIRD_BTN_11;
        bAcitve = true;
    }
    public void OnClick_Btn12()
    {
        if (nGetTowers < 12)
        {
            return;
        }
        eState_Btn = E_M_THIRD_BTN_STATE.E_M_THIRD_BTN_12;
        bAcitve = true;
    }
    public void OnClick_Btn13()
    {
        if (nGetTowers < 13)
        {
            return;
        }
        eState_Btn = E_M_THIRD_BTN_STATE.E_M_THIRD_BTN_13;
        bAcitve = true;
    }
    public void OnClick_Btn14()
    {
        if (nGetTowers < 14)
        {
            return;
        }
        eState_Btn = E_M_THIRD_BTN_STATE.E_M_THIRD_BTN_14;
        bAcitve = true;
    }
    public void OnClick_Btn15()
    {
        if (nGetTowers < 15)
        {
            return;
        }
        eState_Btn = E_M_THIRD_BTN_STATE.E_M_THIRD_BTN_15;
        bAcitve = true;
    }
    public void OnClick_Btn16()
    {
        if (nGetTowers < 16)
        {
            return;
        }
        eState_Btn = E_M_THIRD_BTN_STATE.E_M_THIRD_BTN_16;
        bAcitve = true;
    }
    #endregion

    /// <summary>
    /// Fixed string equal to the class name.
    /// </summary>
    public override string GetClassName()
    {
        return "MTutorialThirdTapState";
    }
}
