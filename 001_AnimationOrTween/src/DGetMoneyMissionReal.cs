/*
 * In-game star for a collect-money mission. It clears with the medal sound once nGetMoney reaches
 * nCount and restarts the idle clip whenever nothing plays. Its clear and fail methods change only
 * the sprite and animation, and act only while nIsClear is 0.
 */
using UnityEngine;

public class DGetMoneyMissionReal : DMissionCommon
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
        if (nIsClear == 0)
        {
            if (HSingleton<DCurStageMng>.I.nGetMoney >= nCount)
            {
                DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_GETMEDAL);
                MissionClear();
            }
        }
        if (MissionReal_Anim.isPlaying == false)
        {
            MissionReal_Anim.Play("MStarMissionTriggerNormalAnim");
        }

        base.Update();
    }

    void MissionFail()
    {
        if (nIsClear != 0)
            return;

        nIsClear = 2;
        pSprite.spriteName = FailSprite;
        // Failure shows only as a black tint, because both sprite names are the same.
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
        // Looks up the Animation component if none was assigned.
        if (null == MissionReal_Anim)
        {
            MissionReal_Anim = GetComponent<Animation>();
        }
        MissionReal_Anim.Play(strTarget);
    }
}
