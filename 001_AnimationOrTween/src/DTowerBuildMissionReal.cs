/*
 * In-game star indicator for a tower-build mission. It reads the per-type build counter each
 * frame: over-build missions clear with a medal sound once the target is reached, and under-build
 * missions fail silently once it is passed. The idle animation restarts whenever nothing is
 * playing. nIsClear moves only from 0, to 1 or 2.
 */
using UnityEngine;

public class DTowerBuildMissionReal : DMissionCommon
{
    public UISprite pSprite;
    public Animation MissionReal_Anim;

    string FailSprite = "IGMissionStarSprite";
    string SuccessSprite = "IGMissionStarSprite";

    void Start()
    {
        PlayAnimation("MStarMissionTriggerNormalAnim");
    }

    void Update()
    {
        if ( nIsClear == 0 )
        {
            // With nCount 3, over-build clears at 3, while under-build fails only at 4.
            if (bIsOverBuild)
            {
                if ( HSingleton<DCurStageMng>.I.TowerBuildMissionDic[sObjectType] >= nCount )
                {
                    DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_GETMEDAL);
                    MissionClear();
                }
            }
            else
            {
                // The dictionary indexer throws if sObjectType (with any "_Max" suffix) is not a
                // key.
                if (HSingleton<DCurStageMng>.I.TowerBuildMissionDic[sObjectType] > nCount)
                {
                    MissionFail();
                }
            }
        }

        // Restarts the idle loop once the clear animation ends.
        if (MissionReal_Anim.isPlaying == false)
        {
            MissionReal_Anim.Play("MStarMissionTriggerNormalAnim");
        }

        base.Update();
    }

    void MissionFail()
    {
        // Only an unresolved mission can fail, so a clear is never overwritten.
        if (nIsClear != 0)
            return;

        nIsClear = 2;
        pSprite.spriteName = FailSprite;
        // Fail and success share one sprite, and only this tint tells them apart.
        pSprite.color = Color.black;

        PlayAnimation("MStarMissionTriggerNormalAnim");
    }

    public void MissionClear()
    {
        if (nIsClear != 0)
            return;

        nIsClear = 1;
        pSprite.spriteName = SuccessSprite;

        PlayAnimation("MStarMissionTriggerAnim");
    }

    void PlayAnimation(string strTarget)
    {
        // Start's call fills this reference before Update reads it directly.
        if (MissionReal_Anim == null)
            MissionReal_Anim = GetComponent<Animation>();

        MissionReal_Anim.Play(strTarget);
    }
}
