/*
 * Creates an instance of each prefab at x = 1000 under this object, replacing the template
 * references with the instances. It then destroys them all right away and destroys itself.
 */
using UnityEngine;

using System.Collections.Generic;

public class YRoadingScene : MonoBehaviour
{
	public GameObject[] Prafabs;
	List<GameObject> RoadingLists = new List<GameObject>();
	
	void Start()
	{
	}
	
	public void MakeGameObjects()
	{	
		for(int i = 0; i < Prafabs.Length; i++)
		{
			Prafabs[i] = HSingleton<HPrefabMng>.I.CreatePrefab(gameObject, E_H_RESOURCELOAD.E_3_StageSelectScene, Prafabs[i].name, new Vector3(1000, 0, 0));
			RoadingLists.Add(Prafabs[i]);
		}
		Roading();
	}
	void Roading()
	{
		for(int i = 0; i < Prafabs.Length; i++)
		{
			HSingleton<HPrefabMng>.I.DestroyPrefab(Prafabs[i]);
		}
		RoadingLists.Clear();
		RoadingLists = null;
		
		Destroy(gameObject);
	}
}
