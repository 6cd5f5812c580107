/*
 * Destroys its own object once it has no children left, first calling an optional method by name
 * and releasing the object through the prefab manager; CreateRandomTower picks a random tower,
 * counts it, builds it and charges for it.
 */
using UnityEngine;

public class DFXEffectEvent : MonoBehaviour {
    private Transform MyTransform;

    public Transform ParentTransform;
    public string FinishedEventCallFunc = string.Empty;

    // Use this for initialization
    void Start ()
    {
        MyTransform = transform;
    }

    // Update is called once per frame
    void Update ()
    {
        bool bIsEndEffect = MyTransform.childCount == 0;

        if (bIsEndEffect)
        {
            if(FinishedEventCallFunc != string.Empty)
            {
                // Invoke looks the name up among this component's methods, e.g.
                // "CreateRandomTower"; an empty name skips the call.
                Invoke(FinishedEventCallFunc, 0f);
            }

            HSingleton<HPrefabMng>.I.DestroyPrefab(this.gameObject);
            Destroy(this.gameObject);
        }
    }

    void CreateRandomTower()
    {
        int nRandCount = HSingleton<DCurStageMng>.I.sRandTowerBuildList.Count;
        // The int overload of Range excludes the upper bound, so 3 entries give an index from 0 to
        // 2.
        int nRandomIndex = Random.Range(0, nRandCount);

        ++HSingleton<DCurStageMng>.I.TowerBuildMissionDic[ HSingleton<DCurStageMng>.I.sRandTowerBuildList[nRandomIndex] ];

        HSingleton<DCurStageMng>.I.CreateTowerUIGame.CreateRandomTower(ParentTransform.gameObject, "2_Tower/D" + HSingleton<DCurStageMng>.I.sRandTowerBuildList[nRandomIndex] + "Prefab");
        HSingleton<DCurStageMng>.I.nMoney -= HSingleton<DValueTableMng>.I.GetTowerInfo(E_D_TOWER_INFO.E_D_RANDOMTOWER_BUY_MONEY);
    }
}
