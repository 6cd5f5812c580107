/*
 * Game-scene state that starts a stage. In guest mode it checks hearts locally and builds the
 * stage at once; otherwise it sends a start request with the user and stage. GameStartFunc creates
 * the background, the stage and six UI prefabs, then removes the loading prefab.
 * OnGameStartSuccess runs GameStartFunc and logs the start, while OnGameStartFail logs the
 * failure. During play, Execute watches the Android back key to open the pause popup and pause the
 * game timer.
 */
using UnityEngine;
using JsonFx.Json;
using System.Collections.Generic;

public class HGameScene : HState
{
    public UILabel InfoLabel;
    private int nRequestCount = 0;

    public override void Enter()
    {
        if(HSingleton<HMng>.I.bIsGuestMode == true)
        {
            // Only a negative heart count sends the player back to stage select; zero hearts still
            // starts the stage.
            if (HSingleton<HMng>.I.UserTable.heart < 0)
            {
                HSingleton<HEtcMng>.I.LoadLevelAsync("3_StageSelectScene");
            }
            else
            {
                // The guest request is sent, but the stage is built right away without waiting for
                // a reply.
                HSingleton<HEtcMng>.I.dGameRequest.SendGameStart();
                GameStartFunc();
            }            
        }
        else
        {
            // The online path builds nothing here; the stage appears only once GameStartFunc runs,
            // which OnGameStartSuccess does.
            HSingleton<HEtcMng>.I.GameRequest.SendGameStart(HSingleton<HMng>.I.UserTable.user.ToString(), HSingleton<HMng>.I.nPlayingStage.ToString());
        }
    }

    public override void Execute(float fDt)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // GetKey is true on every frame the back key is held, so the popup flag keeps a second
            // pause popup from being created.
            if (Input.GetKey(KeyCode.Escape) && HSingleton<DCurStageMng>.I.bIsGameStart && !HSingleton<DCurStageMng>.I.bIsCreatePausePopup)
            {
                HSingleton<HPrefabMng>.I.CreatePrefab("PopupOffset", E_H_RESOURCELOAD.E_4_GameScene, "5_UI/DPausePopupPrefab", -1, string.Empty, string.Empty);
                HSingleton<DCurStageMng>.I.bIsCreatePausePopup = true;
                // The game timer is paused together with opening the popup, so game time stops
                // while the popup is shown.
                DGameTimer.I.Pause();
            }
        }
    }

    public override void Exit()
    {

    }

    void GameStartFunc()
    {
        // The stage number picks both the theme background and the stage prefab; stage 12 loads
        // "0_Stage/DStage12Prefab".
        int nThemeNum = HSingleton<HMng>.I.GetThemeNum(HSingleton<HMng>.I.nPlayingStage);
        HSingleton<HPrefabMng>.I.CreatePrefab("BackImgOffset", E_H_RESOURCELOAD.E_4_GameScene, "10_Background/DTheme" + nThemeNum + "BGPrefab", 0.0f, string.Empty, string.Empty);
        HSingleton<HPrefabMng>.I.CreatePrefab("CC_Offset", E_H_RESOURCELOAD.E_4_GameScene, "0_Stage/DStage" + HSingleton<HMng>.I.nPlayingStage + "Prefab", 0.0f, "StagePrefab", string.Empty);
        HSingleton<HPrefabMng>.I.CreatePrefab("TopLeftUIOffset", E_H_RESOURCELOAD.E_4_GameScene, "5_UI/TopUI/DTopLeftUIPrefab", 0.0f, "DTopLeftUIPrefab", string.Empty);
        HSingleton<HPrefabMng>.I.CreatePrefab("TopUIOffset", E_H_RESOURCELOAD.E_4_GameScene, "5_UI/TopUI/DTopUIPrefab", 0.0f, "DTopUIPrefab", string.Empty);
        HSingleton<HPrefabMng>.I.CreatePrefab("TopRightUIOffset", E_H_RESOURCELOAD.E_4_GameScene, "5_UI/TopUI/DTopRightUIPrefab", 0.0f, "DTopRightUIPrefab", string.Empty);
        HSingleton<HPrefabMng>.I.CreatePrefab("DBottomLeftUIOffset", E_H_RESOURCELOAD.E_4_GameScene, "5_UI/BottomUI/DBottomLeftUIPrefab", 0.0f, "DBottomLeftUIPrefab", string.Empty);
        HSingleton<HPrefabMng>.I.CreatePrefab("DBottomCenterUIOffset", E_H_RESOURCELOAD.E_4_GameScene, "5_UI/BottomUI/DBottomCenterUIPrefab", 0.0f, "DBottomCenterUIPrefab", string.Empty);
        HSingleton<HPrefabMng>.I.CreatePrefab("DBottomRightUIOffset", E_H_RESOURCELOAD.E_4_GameScene, "5_UI/BottomUI/DBottomRightUIPrefab", 0.0f, "DBottomRightUIPrefab", string.Empty);
        // The loading prefab is removed only after every scene prefab has been created.
        HSingleton<HPrefabMng>.I.DestroyLoadingPrefab();
    }

    void OnGameStartSuccess()
    {
        GameStartFunc();
        Dictionary<string, string> diParam = new Dictionary<string, string>();

        // Facebook logins report the stored Facebook id and all other logins the other stored id;
        // OnGameStartFail makes the same choice.
        string Id = HSingleton<YLoginMng>.I.LoginMethod == LOGIN_METHOD.E_1_FACEBOOK ? HSingleton<HMng>.I.sFbId : HSingleton<HMng>.I.sMbId;

        diParam.Add("user", HSingleton<HMng>.I.UserTable.user.ToString());
        diParam.Add("id", Id);
        diParam.Add("stage", HSingleton<HMng>.I.nPlayingStage.ToString());
        diParam.Add("heart", HSingleton<HMng>.I.UserTable.heart.ToString());
        diParam.Add("heartinfinite", HSingleton<HMng>.I.UserTable.heartinfinite.ToString());
        // JsonFx turns the parameters into a JSON object string; the success log is sent with code
        // "2" and the failure log with "4".
        HSingleton<HEtcMng>.I.LogRequest.SendLog("2", "start", HSingleton<HMng>.I.UserTable.user.ToString(), Id, JsonWriter.Serialize(diParam));
    }

    void OnGameStartFail(int nRetMsg)
    {
        // Only -2 returns to stage select; other failure codes are only logged, and on the online
        // path the scene stays without a stage.
        if (nRetMsg == -2)
        {
            HSingleton<HEtcMng>.I.LoadLevelAsync("3_StageSelectScene");
        }

        Dictionary<string, string> diParam = new Dictionary<string, string>();

        string Id = HSingleton<YLoginMng>.I.LoginMethod == LOGIN_METHOD.E_1_FACEBOOK ? HSingleton<HMng>.I.sFbId : HSingleton<HMng>.I.sMbId;

        diParam.Add("user", HSingleton<HMng>.I.UserTable.user.ToString());
        diParam.Add("id", Id);
        diParam.Add("stage", HSingleton<HMng>.I.nPlayingStage.ToString());
        diParam.Add("heart", HSingleton<HMng>.I.UserTable.heart.ToString());
        diParam.Add("heartinfinite", HSingleton<HMng>.I.UserTable.heartinfinite.ToString());
        HSingleton<HEtcMng>.I.LogRequest.SendLog("4", "start", HSingleton<HMng>.I.UserTable.user.ToString(), Id, JsonWriter.Serialize(diParam));
    }

    void OnGameStartError()
    {
    }

    public override string GetClassName()
	{
		return "HGameScene";
	}
}
