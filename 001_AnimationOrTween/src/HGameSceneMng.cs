/*
 * Scene manager for the game scene: Awake clears leftover prefabs and maps each SceneList state by
 * its class name, then Start switches to "HGameScene".
 */
using UnityEngine;
using System.Collections.Generic;
using JsonFx.Json;

public class HGameSceneMng : HSingletonScene<HGameSceneMng>
{    
    public Transform EffectOffset;
    public UIAtlas AtlasPrefab;

    protected HGameSceneMng() {}

    void Awake()
    {
        HSingleton<HPrefabMng>.I.DestroyPrefabs();

        cSceneList = new Dictionary<string, HState>();

        for (int nIndex = 0; nIndex < SceneList.Count; nIndex++)
        {
            // Dictionary.Add throws if two states produce the same name.
            cSceneList.Add(GetClassName(SceneList[nIndex].ToString()), SceneList[nIndex]);
        }
    }

	// Use this for initialization
	void Start ()
	{        
        ChangeScene("HGameScene");
    }
	
	// Update is called once per frame
	void Update () {

	}
}
