/*
 * Once the stage's arrow flag is set, sweeps the sprite fill from 0 to 1 over and over and removes
 * the object after six sweeps.
 */
using UnityEngine;

public class DArrowDirPrefab : MonoBehaviour
{
	public UISprite pSprite;
	private int nCount;
	
	// Use this for initialization
	void Start () 
	{
		pSprite.fillAmount = 0.0f;
		nCount = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(false == HSingleton<DCurStageMng>.I.bIsArrowStart) return;
		if(nCount > 5) HSingleton<HPrefabMng>.I.DestroyPrefab(gameObject);
		
		// Speed 0 counts as 1, and at speed 2 a sweep lasts about 0.5 seconds.
		int nSpeed = DGameTimer.I.nGameSpeed == 0 ? 1 : DGameTimer.I.nGameSpeed;
		pSprite.fillAmount += 1.0f * nSpeed * Time.smoothDeltaTime;
		if(pSprite.fillAmount >= 1.0f) 
		{
			pSprite.fillAmount = 0.0f;
			nCount ++;
		}
	}
}
