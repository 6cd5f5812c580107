/*
 * Drives the stage-select map state. Enter works out which chapters are unlocked, scrolls the map
 * to the focused stage, places the chapter marker at the next stage, submits a packed ranking
 * score for non-guests and schedules the daily reward popup. Execute keeps only the chapters
 * around the scrolled position active, then, while HMenuSceneMng is active, handles the Android
 * back key and spawns click effects. Chapter unlock flags live in HMng and this class holds the
 * same array.
 */
using System.Security.Cryptography;
using UnityEngine;

public class HMenuScene : HState
{
    private const int nMaxStage = 100;
    public GameObject[] pChapterCloudState_GameObject;
    public GameObject[] pChapter_GameObject;
    public GameObject pEnenoughBG_GameObject;
    private Vector3 vTempPosition_Vec3;
    private bool[] bChapterUnLockState;
    private int nMinOffsetStage = 3;
    private int nMaxOffsetStage = 113;
    private int nStageNumber;
    public UIPanel ScrollViewPanel;
    public Transform YChapterTrans;
    public YRoadingScene Roading_Screen;

    string[] sSaveLock = { "stagelock30", "stagelock50", "stagelock65", "stagelock80" };

    public override void Enter()
    {
        Roading_Screen.MakeGameObjects();

        // Chapter i unlocks once the cleared stage reaches its open stage, which is read from
        // consecutive E_D_STAGE_INFO values starting at the theme 1 entry.
        for (int i = 0; i < HSingleton<HMng>.I.bChapterUnLockState.Length; i++)
        {
            if (HSingleton<HMng>.I.UserTable.stage >= HSingleton<DValueTableMng>.I.GetStageInfo(E_D_STAGE_INFO.E_D_THEMA_1_OPEN_STAGE + i))
            {
                HSingleton<HMng>.I.bChapterUnLockState[i] = true;
            }
            else
            {
                HSingleton<HMng>.I.bChapterUnLockState[i] = false;
            }
        }

        int nUIValue = 0;
        // nPlayingStage 0 means no stage was just played, so focus goes to the next uncleared
        // stage, capped at nMaxStage; e.g. cleared 42 gives 43 and cleared 100 gives 100.
        if (HSingleton<HMng>.I.nPlayingStage == 0)
        {
            // 서버가 업데이트 되도 수정사항이 없었으면 유저정보 그대로 유지
            if (HSingleton<HMng>.I.UserTable.stage >= nMaxStage)
                nUIValue = nMaxStage;
            else
                nUIValue = HSingleton<HMng>.I.UserTable.stage + 1;
        }
        else
            nUIValue = HSingleton<HMng>.I.nPlayingStage;

        int offset = HSingleton<HMng>.I.GetThemeNum(nUIValue) - 1;
        // Each chapter spans 1200 units, so the stage's x offset plus 1200 per earlier chapter
        // gives the map position; e.g. chapter 3 with x 300 gives 2700.
        float scrollMoveFloat = offset * 1200 + GameObject.Find("UIStage" + nUIValue + "Offset").transform.localPosition.x;
        
        // The marker goes to the next stage to play, or stays on stage 100 once every stage is
        // cleared.
        if (HSingleton<HMng>.I.UserTable.stage < nMaxStage)
        {
            Vector2 mapPos;
            mapPos = GameObject.Find("UIStage" + (HSingleton<HMng>.I.UserTable.stage + 1) + "Offset").transform.localPosition;
            int chapterNum = HSingleton<HMng>.I.GetThemeNum(HSingleton<HMng>.I.UserTable.stage + 1) - 1;
            YChapterTrans.localPosition = new Vector3(chapterNum * 1200 + mapPos.x, mapPos.y, 0);
        }
        else
        {
            Vector2 mapPos;
            mapPos = GameObject.Find("UIStage100Offset").transform.localPosition;
            int chapterNum = HSingleton<HMng>.I.GetThemeNum(nMaxStage) - 1;
            YChapterTrans.localPosition = new Vector3(chapterNum * 1200 + mapPos.x, mapPos.y, 0);
        }
        
        // Positions of zero or below are clamped to 0 so the map never scrolls past its start.
        if (-scrollMoveFloat >= 0)
            scrollMoveFloat = 0;
        // The panel moves left and its clip offset moves right by the same amount, which keeps the
        // clip window over the chosen stage.
        ScrollViewPanel.transform.localPosition = new Vector3(-scrollMoveFloat, ScrollViewPanel.transform.localPosition.y, ScrollViewPanel.transform.localPosition.z);
        ScrollViewPanel.clipOffset = new Vector2(scrollMoveFloat, 0);

        // This is the same array as HMng's, not a copy.
        bChapterUnLockState = HSingleton<HMng>.I.bChapterUnLockState;

        // 랭킹 보내고 리프레쉬 // 게스트는 보내지 않음
        if (HSingleton<YLoginMng>.I.LoginMethod != LOGIN_METHOD.E_2_GUEST)
        {
            int nStringToRank = 0;
            // Packs three counts into one number; e.g. 2, 15 and 7 give 2015007, and goldstage and
            // mission stay separable only below 1000.
            nStringToRank = 1000000 * HSingleton<HMng>.I.UserTable.AchieveData.object_ + 1000 * HSingleton<HMng>.I.UserTable.AchieveData.goldstage + HSingleton<HMng>.I.UserTable.AchieveData.mission;
            HSingleton<YLoginMng>.I.SaveScore(nStringToRank);
        }

        // Guests get a disabled, grey ranking button.
        if (HSingleton<HMng>.I.bIsGuestMode)
        {
            RankingBtnCollider.enabled = false;
            RankingBtnSprite.color = Color.gray;
        }

        // The daily reward popup opens half a second after entering.
        if (HSingleton<HMng>.I.bIsDailyCheck)
            Invoke("DailyCheckMethod", 0.5f);
    }

    public override void Execute(float fDt)
    {
        //2D Camera에나온애만켜지게
        FrustumCulling();

        // Culling above runs before this check, so chapters keep toggling while the manager is
        // inactive.
        if (HSingletonScene<HMenuSceneMng>.I.bActive == false)
        {
            return;
        }

        // 안드로이드 화면 종료
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKey(KeyCode.Escape))
            {
                // GetKey is true on every frame the key is held, so the name lookup stops a second
                // quit popup from opening.
                if (!GameObject.Find("DMessagePopupPrefab(Clone)"))
                    HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab("PopupOffset", Vector3.zero, HSingleton<HConfigMng>.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MESSAGE, 2), string.Empty, true, E_H_POPUPWINDOWTYPE.E_OK_CALCEL, "DApplicationQuitBtn", "DCancelBtn");
            }
        }

        // 마우스 클릭 이펙트
        if (Input.GetMouseButtonDown(0))
        {
            GameObject Effect_Effect = (GameObject)Instantiate(Particle_Effect);
            Effect_Effect.transform.parent = GameObject.Find("PopupOffset").transform;
            // The effect keeps its own z and takes x and y from the mouse position in Particle_Cam
            // world space.
            Vector3 vTemp = Effect_Effect.transform.position;

            vTemp.x = Particle_Cam.ScreenToWorldPoint(Input.mousePosition).x;
            vTemp.y = Particle_Cam.ScreenToWorldPoint(Input.mousePosition).y;

            Effect_Effect.transform.position = vTemp;

            HSingleton<HPrefabMng>.I.CreatePrefab("PopupOffset", E_H_RESOURCELOAD.E_0_COMMON, "MClickEffect", -1f, string.Empty, string.Empty);
        }
    }

    public override void Exit()
    {
    }

    public Vector3 ConvertToCartesianCoordinate()
    {
        Vector3 vCartesianCoordinate = Vector3.zero;
        // (800 * (width / 800)) / 2 is half the screen width, so the result is the mouse position
        // relative to the screen centre; e.g. (1000, 200) on 1280x720 gives (360, -160).
        vCartesianCoordinate.x = Input.mousePosition.x - (800 * ((float)Screen.width / 800)) / 2;
        vCartesianCoordinate.y = Input.mousePosition.y - (480 * ((float)Screen.height / 480)) / 2;
        vCartesianCoordinate.z = 0;

        return vCartesianCoordinate;
    }

    private void FrustumCulling()
    {
        //2D Camera에나온애만켜지게
        int nChapterNum = Mathf.Abs((int)(GameObject.Find("CC_ScrollViewPanal").transform.localPosition.x / 1200));
        // The panel x divided by 1200 and truncated gives the chapter index; e.g. -2500 gives 2,
        // which keeps chapters 1 to 3 active. Six chapters are assumed, so pChapter_GameObject
        // needs six entries.
        for (int i = 0; i < 6; i++)
        {
            if (nChapterNum - 1 <= i && nChapterNum + 1 >= i)
            {
                if (pChapter_GameObject[i].activeSelf == false)
                {
                    pChapter_GameObject[i].SetActive(true);
                }
            }
            else
            {
                pChapter_GameObject[i].SetActive(false);
            }
        }

        // The loop starts at 1, so chapter 0's cloud is never toggled; a cloud shows while its
        // chapter is locked.
        for (int i = 1; i < HSingleton<HMng>.I.bChapterUnLockState.Length; i++)
        {
            pChapterCloudState_GameObject[i].SetActive(!HSingleton<HMng>.I.bChapterUnLockState[i]);
        }
    }

    private void DailyCheckMethod()
    {
        // Clearing the flag first makes the popup appear once for each time the flag is set.
        HSingleton<HMng>.I.bIsDailyCheck = false;
        HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_3_StageSelectScene, "DRewardPopupPrefab", string.Empty, string.Empty);
    }

    void OnDestroy()
    {
        // Drops these references when the scene object is destroyed.
        pChapterCloudState_GameObject = null;
        pEnenoughBG_GameObject = null;
        pChapter_GameObject = null;
    }

    public override string GetClassName()
    {
        return "HMenuScene";
    }

    public UISprite RankingBtnSprite;
    public BoxCollider RankingBtnCollider;
    public GameObject Particle_Effect;
    public Camera Particle_Cam;
}
