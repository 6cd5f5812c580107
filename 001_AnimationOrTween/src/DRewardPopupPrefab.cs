/*
 * Attendance reward popup. On Start it fills every DRewardDayInfo slot with the icon and label of
 * that day's reward and marks the days before the current check as already complete. The current
 * day's slot is animated 0.5 s later. A click on the popup destroys it.
 */
using UnityEngine;

public class DRewardPopupPrefab : MonoBehaviour
{
    /// <summary>
    /// Slots in day order; slot i shows attendance entry i + 1.
    /// </summary>
    public DRewardDayInfo[] DayInfoArr = null;

	// Use this for initialization
	void Start ()
    {
        for (int i = 0; i < DayInfoArr.Length; i++)
        {
            // Entries are read at i + 1, so slot 0 shows entry 1, and AttendanceInfoList needs an
            // entry for every slot.
            int nItemIdx = HSingleton<HMng>.I.AttendanceInfoList[i + 1];
            // The item's product number is mapped by GetIntentionKeyCalc and compared with
            // DValueTableMng's diamond, heart and skill values to pick the reward kind.
            int nProductNum = HSingleton<HMng>.I.GetIntentionKeyCalc(
                HSingleton<HMng>.I.DontSaleInfoDic[nItemIdx.ToString()].nItemProductNum);
            string sIconSpriteName = string.Empty;
            string sItemName = string.Empty;
            if (nProductNum == 
                HSingleton<DValueTableMng>.I.GetIntentionInfo(E_D_INTENTION_INFO.E_D_INTENTION_DIAMOND))
            {
                sIconSpriteName = "PPGemSprite";
                sItemName = "GEM " + HSingleton<HMng>.I.DontSaleInfoDic[nItemIdx.ToString()].nItemCount;
            }
            else if (nProductNum ==
                HSingleton<DValueTableMng>.I.GetIntentionInfo(E_D_INTENTION_INFO.E_D_INTENTION_HEART))
            {
                sIconSpriteName = "PP10LifeSprite";
                sItemName = "HEART " + HSingleton<HMng>.I.DontSaleInfoDic[nItemIdx.ToString()].nItemCount;
            }
            else if (nProductNum ==
                HSingleton<DValueTableMng>.I.GetIntentionInfo(E_D_INTENTION_INFO.E_D_INTENTION_SKILL))
            {
                // Skill items below 250 pick their icon and name by item number modulo 5: 13 % 5 =
                // 3 gives PPItem4Sprite and "FREEZE" plus the count.
                if (nItemIdx < 250)
                {
                    switch (nItemIdx % 5)
                    {
                        case 0:
                            sIconSpriteName = "PPItem1Sprite";
                            sItemName = "THUNDER " + HSingleton<HMng>.I.DontSaleInfoDic[nItemIdx.ToString()].nItemCount;
                            break;
                        case 1:
                            sIconSpriteName = "PPItem2Sprite";
                            sItemName = "HEAL " + HSingleton<HMng>.I.DontSaleInfoDic[nItemIdx.ToString()].nItemCount;
                            break;
                        case 2:
                            sIconSpriteName = "PPItem3Sprite";
                            sItemName = "HASTE " + HSingleton<HMng>.I.DontSaleInfoDic[nItemIdx.ToString()].nItemCount;
                            break;
                        case 3:
                            sIconSpriteName = "PPItem4Sprite";
                            sItemName = "FREEZE " + HSingleton<HMng>.I.DontSaleInfoDic[nItemIdx.ToString()].nItemCount;
                            break;
                        case 4:
                            sIconSpriteName = "PPItem5Sprite";
                            sItemName = "SLOW " + HSingleton<HMng>.I.DontSaleInfoDic[nItemIdx.ToString()].nItemCount;
                            break;
                        default:
                            Debug.Log(nItemIdx);
                            break;
                    }
                } 
                else
                {
                    // Only 250 and 251 are handled here; any other skill number from 252 up leaves
                    // both icon and label empty.
                    switch (nItemIdx)
                    {
                        case 250:
                            sIconSpriteName = "PPIconSPSprite";
                            sItemName = "SLIVER PACK";
                            break;
                        case 251:
                            sIconSpriteName = "PPItemSetSprite";
                            sItemName = "GOLD PACK";
                            break;
                    }
                } 
            }


            DayInfoArr[i].SetDailyInfo(sIconSpriteName, sItemName);

            // Slots before the current day are shown complete at once: nDailyCheckCount 3 marks
            // slots 0 and 1, and slot 2 later gets the animated SetComplete.
            if (i < HSingleton<HMng>.I.nDailyCheckCount - 1)
            {
                DayInfoArr[i].Complete();
            }
        }

        // The current day's animation starts 0.5 s after all slots are filled.
        Invoke("SetCompleteAni", 0.5f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        HSingleton<HPrefabMng>.I.DestroyPrefab(this.gameObject);
    }

    void SetCompleteAni()
    {
        // The current day is slot nDailyCheckCount - 1, the first slot Start left unmarked.
        DayInfoArr[HSingleton<HMng>.I.nDailyCheckCount - 1].SetComplete(); 
    }
}
