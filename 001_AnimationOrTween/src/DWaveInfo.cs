/*
 * Hands out monster resource paths one call at a time, working through the wave types in order.
 * Each call counts one spawn for the current type. Once that count reaches the type's entry in
 * nWaveTypeCount, the next type follows. For example, names {A, B} with counts {2, 1} yield
 * "3_Monster/A", "3_Monster/A", "3_Monster/B", then "End" on every later call. nWaveTypeCount
 * needs at least as many entries as m_sWaveInfo.
 */
using UnityEngine;

public class DWaveInfo : MonoBehaviour {

    //웨이브의 이름
    public string[] m_sWaveInfo;

    //웨이브 몬스터의 수
    public int[] nWaveTypeCount;

    [HideInInspector]
    public int m_nWaveTypeCount;

    private int[] nWaveMonsterCountArr;

    private int nWaveTypeNum;

    private bool bIsStart;
	// Use this for initialization
	void Start () {

        m_nWaveTypeCount = m_sWaveInfo.Length;
        nWaveMonsterCountArr = new int[m_sWaveInfo.Length];
        nWaveMonsterCountArr.Initialize();
        nWaveTypeNum = 0;
        bIsStart = true;
	}

    void OnDestroy()
    {
        m_sWaveInfo = null;
        nWaveTypeCount = null;
        nWaveMonsterCountArr = null;
    }

    public string CreateMonsterName()
    {
        if (m_nWaveTypeCount <= nWaveTypeNum)
        {
            return "End";
        }
        string monsterName = m_sWaveInfo[nWaveTypeNum];

        nWaveMonsterCountArr[nWaveTypeNum]++;

        // The count is raised before the test, so a type with a count of 0 or 1 still yields
        // exactly one monster.
        if (nWaveMonsterCountArr[nWaveTypeNum] >= nWaveTypeCount[nWaveTypeNum])
        {
            nWaveTypeNum++;
        }

        return "3_Monster/"+monsterName;
       
    }

    //Retry하는 경우 생성한 몬스터의 정보를 처음으로!
    public void ResetWave()
    {
        // The counters exist only after Start, so a reset requested before then does nothing.
        if (bIsStart)
        {
            nWaveTypeNum = 0;
            for (int i = 0; i < nWaveMonsterCountArr.Length; i++)
            {
                nWaveMonsterCountArr[i] = 0;
            }
        }
    }
}
