/**@file		DGetDiamondCountLabel.cs
 * @brief		스테이지 클리어에서 미션 성공시 보상으로 주는 보석 수량 표시 레이블 관련 스크립트
 */
using UnityEngine;

//---------------------------------------------------------------------------
/** @class		DGetDiamondCountLabel
 *	@brief		스테이지 클리어에서 미션 성공시 보상으로 주는 보석 수량 표시
 */
 
public class DGetDiamondCountLabel : MonoBehaviour
{
    public UILabel  pLabel;
    
    /// <summary>
    /// Extra gems to count up. This is the sum of field 2 of each mission's info string, taken only
    /// for missions the achievement data marks complete and DCurStageMng has not yet flagged as a
    /// basic clear.
    /// </summary>
    private int     nGemCount;
    private int     nTempGemCount;
    private bool    bIsStarAnimation;

    void Start()
    {
        int[] nMissionData = HSingleton<HMng>.I.GetStageAchieveData(HSingleton<HMng>.I.nPlayingStage);
        if (nMissionData != null)
        {
            for (int i = 0; i < HDefine.MISSION_MAXNUM; ++i)
            {
                if (nMissionData[(int)E_H_DATABASE_INDEX.MISSON_COMPLETE1 + i] == 1)
                {
                    if (HSingleton<DCurStageMng>.I.bIsBasicMissionClear[i] == false)
                    {
                        string[] mission = HSingleton<DValueTableMng>.I.GetMissionInfo(HSingleton<HMng>.I.nPlayingStage, i).Split('/');
                        // The info string is split on '/', and index 2 is the reward; for example,
                        // a third field of "5" adds 5. int.Parse throws if the field is not
                        // numeric.
                        nGemCount += int.Parse(mission[2]);
                    }
                }
            }
        }

        // The label first shows the base diamond count, and one second later Update begins
        // counting up from that value.
        pLabel.text = DStaticResult.nGetDiamond.ToString();
        nTempGemCount = DStaticResult.nGetDiamond;
        Invoke("StartAnimation", 1f);
    }

    void Update()
    {
        if (bIsStarAnimation)
        {
            // Adds one per frame until it reaches base plus extra; for example, base 10 with
            // nGemCount 3 reaches 13 after three frames and then holds there.
            if (nTempGemCount < DStaticResult.nGetDiamond + nGemCount)
            {
                nTempGemCount++;
            }


            pLabel.text = nTempGemCount.ToString();

        }
    }

    private void StartAnimation()
    {
        bIsStarAnimation = true;
    }

}
