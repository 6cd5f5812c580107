/*
 * After SetFlyHeart finds the named target, the heart flies toward it while shrinking, then adds
 * one life, flags the HP change and spawns an effect.
 */
using UnityEngine;

public class DHeartPrefab : MonoBehaviour
{
	private GameObject					TargetGame;
	public Vector3 						vScaleVec3;
	// Use this for initialization
	void Start () 
	{
		vScaleVec3 = transform.localScale;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(TargetGame)
		{
			// The gap halves each frame, so a heart 10 units away needs seven frames to come
			// within 0.1.
			transform.position = Vector3.Lerp(transform.position, TargetGame.transform.position, 0.5f);
			
			vScaleVec3 -= Vector3.one * 0.4f;
			transform.localScale = vScaleVec3;
			
			if(Vector3.Distance(transform.position, TargetGame.transform.position) <= 0.1f)
			{
				HSingleton<HPrefabMng>.I.DestroyPrefab(gameObject);
				HSingleton<DCurStageMng>.I.bIsChangeHP = true;
				HSingleton<DCurStageMng>.I.nCarrotLife ++;
				
				HSingleton<HPrefabMng>.I.CreatePrefab("DPandaPrefab(Clone)",E_H_RESOURCELOAD.E_4_GameScene, "5_UI/DHeartUpEffectPrefab"
					, new Vector3(25.0f, 0.0f, 0.0f ), Vector3.one * 100.0f, "DHeartUpEffectPrefab" + Random.Range(0, 10000), string.Empty);
			}
		}
	}
	
	void SetFlyHeart()
	{
		// Until this finds an object, TargetGame stays null and Update does nothing.
		TargetGame = GameObject.Find("DSEnd(2x1)Prefab");
	}
}
