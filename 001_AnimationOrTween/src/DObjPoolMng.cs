/*
 * Maps string keys to DObjPool instances made from the ObjPool template, each loading its prefab
 * from the current scene's Resources folder, and fetches pooled objects by key.
 */
using UnityEngine;
using System.Collections.Generic;

public class DObjPoolMng : HSingleton<DObjPoolMng>
{
    public GameObject ObjPool;
    public Dictionary<string, DObjPool> ObjPoolDic;

    void Start()
    {
        ObjPoolDic = new Dictionary<string, DObjPool>();
    }

    //pool키를 넘겨서 그 키에 해당하는 오브젝트를 반환.
    public GameObject GetObjPool(string sPoolKey)
    {
        if(ObjPoolDic.ContainsKey(sPoolKey))
        {
            return ObjPoolDic[sPoolKey].GetPooledObject();
        }
        return null;
    }

    //키를 넘겨서 pool을 추가하고 그 pool에 미리 오브젝트를 생성한채로 반환.
    public GameObject AddObjPool(string sPoolKey, int nPooledAmount)
    {
        GameObject oCreateObjPool = (GameObject)Instantiate(ObjPool);
        oCreateObjPool.transform.parent = this.transform;
        DObjPool oCreatePool = oCreateObjPool.GetComponent<DObjPool>();

        // E.g. scene "Game" and key "Bullet" give "Game/1_Prefabs/Bullet".
        string sCreatePath = Application.loadedLevelName + "/1_Prefabs/" + sPoolKey;
        oCreatePool.pooledObject = (GameObject)Resources.Load(sCreatePath, typeof(GameObject));
        oCreatePool.pooledAmount = nPooledAmount;
        // Dictionary.Add throws on a key already present, so each key can be added only once.
        ObjPoolDic.Add(sPoolKey, oCreatePool);

        return GetObjPool(sPoolKey);
    }    

}
