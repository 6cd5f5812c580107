/*
 * Second help tab with a single image: Enter marks the manager's tab key as second and creates the
 * image, and Exit destroys it.
 */
using UnityEngine;

public class MTutorialSecondTapState : HState
{
    #region [Main]
    public override void Enter()
    {
        HSingletonScene<MTutorialUIStateMng>.I.ChangeTapState(E_M_TAP_KEY_STATE.E_M_TAP_KEY_SECOND);

        // Exit destroys "SecondTapPrefab(Clone)", so this sixth argument must stay in step with
        // that name.
        HSingleton<HPrefabMng>.I.CreatePrefab(
            "UITutorialImgOffset",
                E_H_RESOURCELOAD.E_3_StageSelectScene,
                "UI/HelpScene/SecondTap/MUITutorialImg",
                new Vector3(0, 0, 0),
                new Vector2(1, 1),
                "SecondTapPrefab",
                string.Empty
                );
    }
    public override void Execute(float fDt)
    {

    }
    public override void Exit()
    {
        HSingleton<HPrefabMng>.I.DestroyPrefab("SecondTapPrefab(Clone)");
    }
    void OnDestroy()
    {
        
    }
    #endregion

    public override string GetClassName()
    {
        return "MTutorialSecondTapState";
    }
}
