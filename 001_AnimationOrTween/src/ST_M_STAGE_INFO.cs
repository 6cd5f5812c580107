/*
 * Holds a stage number, stage type, wave value and tower strings; the array defaults to null.
 */
using UnityEngine;

public struct ST_M_STAGE_INFO
{
    private int nStageNum;
    private E_M_STAGE_TYPE eStageType;
    private int nWaveValue;
    private string[] strTowerInfo;
}
