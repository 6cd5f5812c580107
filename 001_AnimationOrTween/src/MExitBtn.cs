/*
 * On exit, stores the background and effect volumes in PlayerPrefs as truncated integers, then
 * destroys this object's great-grandparent and grandparent through the prefab manager.
 */
using UnityEngine;

public class MExitBtn : MonoBehaviour
{
	// Use this for initialization
	void Start () {
	
	}
	
	void OnDestroy ()
	{
		
	}

	void ExitRelease()
	{
		// The int cast drops the fraction, so 7.9 is saved as 7.
		PlayerPrefs.SetInt("BGM",(int)DAudioManager.I.fVolumeBG);
		PlayerPrefs.SetInt("EffectSound",(int)DAudioManager.I.fVolumeEffect);

		HSingleton<HPrefabMng>.I.DestroyPrefab(transform.parent.parent.parent.gameObject);
		HSingleton<HPrefabMng>.I.DestroyPrefab(transform.parent.parent.gameObject);
	}
}
