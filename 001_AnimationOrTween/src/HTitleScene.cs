using UnityEngine;


public class HTitleScene : HState  {
	
	private GameObject TitlePrefabGame;
	
	public override void Enter()
	{

		HSingleton<HPrefabMng>.I.CreatePrefab("Etc", E_H_RESOURCELOAD.E_0_COMMON, "BackSet", 0, string.Empty, string.Empty);
		TitlePrefabGame = HSingleton<HPrefabMng>.I.CreatePrefab("Etc", E_H_RESOURCELOAD.E_2_FBLoginScene, "CharPrefab", 0, string.Empty, string.Empty);
		HSingleton<HPrefabMng>.I.CreatePrefab("Etc", E_H_RESOURCELOAD.E_2_FBLoginScene, "PlanetOffset", new Vector3(0, -165, 0), Vector3.one, string.Empty, string.Empty);
		
		

	}

	public override void Execute(float fDt) 
	{
		
		#if UNITY_IPHONE
		#elif UNITY_ANDROID
		if (Application.platform == RuntimePlatform.Android)
		{
			if (Input.GetKey(KeyCode.Escape))
			{
				Application.Quit();
			}
		}
		#endif
		
	}
	
	public override void Exit()
	{
		HSingleton<HPrefabMng>.I.DestroyPrefab("BackSet(Clone)");
		HSingleton<HPrefabMng>.I.DestroyPrefab("TitlePrefab(Clone)");
		HSingleton<HPrefabMng>.I.DestroyPrefab("PlanetOffset(Clone)");
	}

    public override string GetClassName()
    {
        return "HTitleScene";
    }
	
	void OnDestroy()
	{

		
	}
}
