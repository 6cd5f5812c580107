/*
 * Static fields hold one shared set of result values, reachable anywhere without an instance.
 */
using UnityEngine;

public class DStaticResult
{
	public static int nGetDiamond = 0;
	
	public static int nTroPhyInfo;
	
	public static bool bIsMissionFirstAllClear;
	
	public static int nCurStageMaxWave;
	
	public static int nCurStageDeathWave;
	
	public static bool bIsGameClear;
	
	public static int nStateChk;
}
