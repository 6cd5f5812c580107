using UnityEngine;

/// <summary>
/// Loop wave data: the name, count and spawn-time arrays are matched by index.
/// </summary>
public class DLoopWave : MonoBehaviour {

    //웨이브의 이름
    public string[] sMonsterNameArr;

    //웨이브 몬스터의 수
    public int[] nMonsterCountArr;

    //몬스터의 Spawn
    [HideInInspector]
    public int[] nMonsterSpawnCountArr;

    //몬스터 Spawn Time
    public int[] nMonsterSpawnTime;
    [HideInInspector]
    public bool[] bSpawnMonsterArr;
	// Use this for initialization
	void Start () {
        // The runtime arrays take their length from the name array, so the other arrays must be at
        // least that long.
        nMonsterSpawnCountArr = new int[sMonsterNameArr.Length];
        bSpawnMonsterArr = new bool[sMonsterNameArr.Length];
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
