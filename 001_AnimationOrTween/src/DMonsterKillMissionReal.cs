/*
 * In-game star indicator for a monster-kill mission. Update watches the kill counters and, when
 * the target is reached, plays the medal sound and clears the mission. It also restarts the idle
 * animation whenever none is playing. State changes are one-way: once nIsClear leaves 0, neither
 * MissionClear nor MissionFail changes it again.
 */
using UnityEngine;

public class DMonsterKillMissionReal : DMissionCommon
{
    public UISprite pSprite;
    public Animation MissionReal_Anim;

    /// <summary>
    /// Both states use the same sprite; a fail is told apart only by the black tint set in
    /// MissionFail.
    /// </summary>
    string FailSprite = "IGMissionStarSprite";
    string SuccessSprite = "IGMissionStarSprite";

    void Start()
    {
        // This call also fills MissionReal_Anim when it was not assigned, before Update first uses
        // it.
        PlayAnimation("MStarMissionTriggerNormalAnim");
    }

    void Update()
    {
        if (nIsClear == 0)
        {
            if (bIsTowerKill)
            {
                // For tower kills the per-type counter is compared; e.g. with nCount 5, the fifth
                // kill of that type clears the mission.
                if (HSingleton<DCurStageMng>.I.TowerKillCountMissionDic[sObjectType] >= nCount)
                {
                    DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_GETMEDAL);
                    MissionClear();
                }
            }
            else
            {
                if (HSingleton<DCurStageMng>.I.nMonsterKillCount >= nCount)
                {
                    DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_GETMEDAL);
                    MissionClear();
                }
            }
        }

        // Once the clear animation finishes, the idle animation starts again, so something is
        // always playing.
        if (MissionReal_Anim.isPlaying == false)
        {
            MissionReal_Anim.Play("MStarMissionTriggerNormalAnim");
        }

        base.Update();
    }

    void MissionFail()
    {
        // The guard makes 0 the only state that can change, so a cleared mission can never turn
        // into a fail.
        if (nIsClear != 0)
            return;

        nIsClear = 2;
        pSprite.spriteName = FailSprite;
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
        // Falls back to the component on this object when none was assigned in the inspector.
        if (MissionReal_Anim == null)
            MissionReal_Anim = GetComponent<Animation>();

        MissionReal_Anim.Play(strTarget);
    }
}
