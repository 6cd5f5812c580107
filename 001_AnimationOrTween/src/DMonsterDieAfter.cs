/*
 * Spawns five white slimes from the object pool at this object's position, each copying the path
 * state held in the public fields. It then ends child spawning and removes itself.
 */
using UnityEngine;

public class DMonsterDieAfter : MonoBehaviour
{
	int nWhiteSlime;
	double dCreateTime;

	public int nWaveCounting;
	public float fMoveDistance;
	public stRoadInfo stCurRoadInfo;
	public int nDistance;
	public int nXIndex;
	public int nYIndex;
	public Vector3 ScaleVec3;

	private void Awake()
	{
		nWhiteSlime = 0;
	}
	// Use this for initialization
	void Start ()
	{
		CreateMonster();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Spawns again once DefaultGameTime has fallen by 0.5 since the last spawn, so five slimes
		// span about 2.0 of that timer. A failed spawn leaves dCreateTime unchanged and retries on
		// the next frame.
		if (dCreateTime - DGameTimer.I.DefaultGameTime >= 0.5)
		{
			CreateMonster();
		}
		if (nWhiteSlime >= 5)
		{
			HSingleton<DCurStageMng>.I.bIsCreateingChildMonster = false;
			HSingleton<HPrefabMng>.I.DestroyOverlapPrefab(gameObject);
		}
	}
	
	private void CreateMonster()
	{
		GameObject ObjPool = HSingleton<DObjPoolMng>.I.GetObjPool("3_Monster/DWhiteSlimeMonsterPrefab");
		if (ObjPool == null)
		{
			ObjPool = HSingleton<DObjPoolMng>.I.AddObjPool("3_Monster/DWhiteSlimeMonsterPrefab", 10);
		}
		if(ObjPool != null)
		{
			ObjPool.transform.parent = HSingleton<DCurStageMng>.I.MonsterOffsetTrans;
			ObjPool.transform.localPosition = transform.localPosition;
			ObjPool.transform.localScale = Vector3.one;
			DMonsterStateControl MonsterObjCntrl = ObjPool.transform.FindChild("MotionState").GetComponent<DMonsterStateControl>();
			MonsterObjCntrl.nWaveCounting = nWaveCounting;
			MonsterObjCntrl.bIsStartingStart = false;
			MonsterObjCntrl.fMoveDistance = fMoveDistance;
			MonsterObjCntrl.stCurRoadInfo = stCurRoadInfo;
			MonsterObjCntrl.nDistance = nDistance;
			MonsterObjCntrl.nXIndex = nXIndex;
			MonsterObjCntrl.nYIndex = nYIndex;
			MonsterObjCntrl.MySprite.transform.localScale = ScaleVec3;
			nWhiteSlime++;
			dCreateTime = DGameTimer.I.DefaultGameTime;
			// Activated only after every field is copied, so enable-time code on the pooled object
			// sees this path state.
			ObjPool.SetActive(true);
		}
	}
}
