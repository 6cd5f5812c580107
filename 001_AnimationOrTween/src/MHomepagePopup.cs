/*
 * Popup whose DestroyPrefab removes it through HPrefabMng by its object name.
 */
using UnityEngine;

public class MHomepagePopup : MonoBehaviour
{

	void OnDestroy()
	{
        
    }

	void DestroyPrefab()
	{
        HSingleton<HPrefabMng>.I.DestroyPrefab(this.transform.name);
	}

}
