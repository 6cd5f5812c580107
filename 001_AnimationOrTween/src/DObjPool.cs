/*
 * Pre-creates pooledAmount inactive copies of one prefab in Start and hands out the first copy
 * that is inactive, adding a new copy when none is free.
 */
using UnityEngine;
using System.Collections.Generic;

public class DObjPool : MonoBehaviour
{
    public List<GameObject> poolList;
    public GameObject pooledObject;
    public int pooledAmount = 20;

    // Use this for initialization
    void Start()
    {
        poolList = new List<GameObject>();
        for( int cnt = 0; cnt < pooledAmount; ++cnt )
        {
            GameObject oCreateObj = ( GameObject )Instantiate( pooledObject );
            oCreateObj.SetActive( false );
            poolList.Add( oCreateObj );
        }
    }

    public GameObject GetPooledObject()
    {
        //pool을 검사해서 비활성화되어있는 object를 리턴.
        for( int cnt = 0; cnt < poolList.Count; ++cnt )
        {
            // Callers must activate the returned object; an inactive one is handed out again on
            // the next call.
            if( !poolList[ cnt ].activeInHierarchy )  //false일 놈.
            {
                return poolList[ cnt ];
            }
        }
        GameObject oCreateObj = (GameObject)Instantiate(pooledObject);
        poolList.Add(oCreateObj);
        return oCreateObj;
    }

}
