/*
 * First help tab: pages through four tutorial images laid 700 units apart inside a scroll object,
 * with left and right arrows. Arrow presses arrive as flags on MTutorialUIStateMng. Execute
 * consumes a flag, moves eType by one and eases the scroll toward that page, and ChangeState hides
 * the arrow that has nowhere to go. Exit destroys the prefabs by clone name and resets the scroll.
 */
using UnityEngine;

public class MTutorialFirstTapState : HState
{
    #region [Vars]
    /// <summary>
    /// Set only when an arrow actually changes the page, so Execute refreshes the arrow sprites
    /// once and then clears it.
    /// </summary>
    bool bActive = false;

    /// <summary>
    /// Current page. Enter does not reset it, so re-entering the tab resumes on the last page
    /// shown.
    /// </summary>
    E_G_TUTORIAL_FIRSTTAP eType = E_G_TUTORIAL_FIRSTTAP.E_G_TUTORIAL_1;

    GameObject[] pMainImgs_Game;
    public GameObject MainImgScroll_Game;

    UISprite[] pBtn_Sprite;
    #endregion

    #region [Main]
    public override void Enter()
    {
        HSingletonScene<MTutorialUIStateMng>.I.ChangeTapState(E_M_TAP_KEY_STATE.E_M_TAP_KEY_FIRST);

        pMainImgs_Game = new GameObject[4];

        // Btn
        HSingleton<HPrefabMng>.I.CreatePrefab(
            "UILeftArrawBtnOffset",
            E_H_RESOURCELOAD.E_3_StageSelectScene,
            "UI/HelpScene/FirstTap/MUILeftArrawBtnPrefab",
            new Vector3(0, 0, 0),
            new Vector2(1, 1),
            string.Empty,
            string.Empty
        );
        HSingleton<HPrefabMng>.I.CreatePrefab(
            "UIRightArrawBtnOffset",
            E_H_RESOURCELOAD.E_3_StageSelectScene,
            "UI/HelpScene/FirstTap/MUIRightArrawBtnPrefab",
            new Vector3(0, 0, 0),
            new Vector2(1, 1),
            string.Empty,
            string.Empty
        );
        // Img
        for (int i = 0; i < 4; i++ )
        {
            // Image i is placed at x = i*700, so page k sits at the scroll's origin when the
            // scroll's x is -k*700.
            pMainImgs_Game[i] = HSingleton<HPrefabMng>.I.CreatePrefab(
            "UITutorialImgOffset",
                E_H_RESOURCELOAD.E_3_StageSelectScene,
                "UI/HelpScene/FirstTap/MUITutorialImg" + (i+1),
                new Vector3(0 + (i * 700), 0, 0),
                new Vector2(1, 1),
                string.Empty, string.Empty
            );
            pMainImgs_Game[i].SetActive(true);
        }

        pBtn_Sprite = new UISprite[2];
        // GameObject.Find needs active objects named LeftSprite and RightSprite, so this runs only
        // after the arrow prefabs above exist.
        pBtn_Sprite[0] = GameObject.Find("LeftSprite").GetComponent<UISprite>();
        pBtn_Sprite[1] = GameObject.Find("RightSprite").GetComponent<UISprite>();

        // 스테이트에 들어오면 튜토리얼 타입에 따라 비어있는 화살표를 가림
        Vector3 vec = MainImgScroll_Game.transform.localPosition;
        // Snaps straight to the page position; for example (int)eType 2 gives x = -1400. Without
        // this, re-entry would visibly scroll from the 0 that Exit leaves.
        vec.x = (int)eType * -700;
        MainImgScroll_Game.transform.localPosition = vec;
        ChangeState();
    }
    /// <summary>
    /// Each frame closes 20*Time.deltaTime of the remaining gap to the page position, about a third
    /// at 60 fps. Lerp clamps at 1, so frames of 0.05 s or longer jump straight there.
    /// </summary>
    public override void Execute(float fDt)
    {
        // 화면 이동
        MainImgScroll_Game.transform.localPosition = Vector3.Lerp(MainImgScroll_Game.transform.localPosition, new Vector3((int)eType * -700, MainImgScroll_Game.transform.localPosition.y, 0), 20 *Time.deltaTime);

        // 버튼 클릭 판정
        if (HSingletonScene<MTutorialUIStateMng>.I.bArrawBtnClick[0])
        {
            // Left is checked first, so if both flags are set in one frame the right flag stays
            // set and is handled the next frame.
            OnLeftClick();
        }
        else if (HSingletonScene<MTutorialUIStateMng>.I.bArrawBtnClick[1])
        {
            OnRightClick();
        }

        //상태 변화
        if (!bActive)
        {
            return;
        }

        ChangeState();

        bActive = false;
    }
    public override void Exit()
    {
        HSingleton<HPrefabMng>.I.DestroyPrefab("UI/HelpScene/FirstTap/MUILeftArrawPrefab(Clone)");
        HSingleton<HPrefabMng>.I.DestroyPrefab("UI/HelpScene/FirstTap/MUIRightArrawPrefab(Clone)");

        HSingleton<HPrefabMng>.I.DestroyPrefab("UI/HelpScene/FirstTap/MUILeftArrawBtnPrefab(Clone)");
        HSingleton<HPrefabMng>.I.DestroyPrefab("UI/HelpScene/FirstTap/MUIRightArrawBtnPrefab(Clone)");

        HSingleton<HPrefabMng>.I.DestroyPrefab("UI/HelpScene/FirstTap/MUITutorialImg1(Clone)");
        HSingleton<HPrefabMng>.I.DestroyPrefab("UI/HelpScene/FirstTap/MUITutorialImg2(Clone)");
        HSingleton<HPrefabMng>.I.DestroyPrefab("UI/HelpScene/FirstTap/MUITutorialImg3(Clone)");
        HSingleton<HPrefabMng>.I.DestroyPrefab("UI/HelpScene/FirstTap/MUITutorialImg4(Clone)");

        // Resets the scroll to x 0 but keeps eType, which is why Enter snaps back to the saved
        // page.
        Vector3 vec = MainImgScroll_Game.transform.localPosition;
        vec.x = 0;
        MainImgScroll_Game.transform.localPosition = vec;
    }
    void ChangeState()
    {
        // 화살표 바뀌는거 수정 NGUI 를 버튼 메너지 에어 만들어서 사용할때 문제점이 생겼다.
        // (버튼 자체를 ngui 지운다고해서 자식꺼가 따라가지 않아서)
        if (eType == E_G_TUTORIAL_FIRSTTAP.E_G_TUTORIAL_4)
        {
            pBtn_Sprite[1].enabled = false;
        }
        else
        {
            pBtn_Sprite[1].enabled = true;
        }

        if (eType == E_G_TUTORIAL_FIRSTTAP.E_G_TUTORIAL_1)
        {
            pBtn_Sprite[0].enabled = false;
        }
        else
        {
            pBtn_Sprite[0].enabled = true;
        }
    }
    void OnDestroy()
    {
        pMainImgs_Game = null;
        pBtn_Sprite = null;
    }
    #endregion
    #region [Event]
    void OnLeftClick()
    {
        // Clears the flag before the bounds check, so a press on the first page is still consumed
        // instead of being retried every frame.
        HSingletonScene<MTutorialUIStateMng>.I.bArrawBtnClick[0] = false;
        
        if (eType == E_G_TUTORIAL_FIRSTTAP.E_G_TUTORIAL_1)
        {
            return;
        }

        eType--;

        bActive = true;
    }
    void OnRightClick()
    {
        HSingletonScene<MTutorialUIStateMng>.I.bArrawBtnClick[1] = false;

        // As with left, the flag is already cleared, and the fourth page stops any further step
        // forward.
        if (eType == E_G_TUTORIAL_FIRSTTAP.E_G_TUTORIAL_4)
        {
            return;
        }

        eType++;

        bActive = true;
    }
    #endregion

    /// <summary>
    /// Fixed string equal to the class name; MTutorialUIStateMng.Start passes this same text to
    /// ChangeScene to open this tab first.
    /// </summary>
    public override string GetClassName()
    {
        return "MTutorialFirstTapState";
    }
}
