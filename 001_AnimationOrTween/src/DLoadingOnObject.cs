/*
 * Staggers the loading-screen reveal. On the first Update it schedules four character objects
 * (indices 0 and 3 at 0.3 s, 1 at 0.5 s, 2 at 0.7 s) and the tower at 1 s. Half a second after the
 * tower appears, it spawns the title prefab under "TitleOffset", which is 1.5 s after the first
 * Update. bIsLoading makes the scheduling happen once; if it is already true from the inspector,
 * nothing is scheduled.
 */
using UnityEngine;

public class DLoadingOnObject : MonoBehaviour 
{
	public		bool		bIsLoading;
	/// <summary>
	/// Needs at least four entries, because Character1 to Character4 use indices 0 to 3.
	/// </summary>
	public		GameObject[]CharacterLoading;
	public		GameObject	Tower;
	
	//--------------------------------------------------------------------------
	void	Start()
	{
		
	}
    
	//--------------------------------------------------------------------------
	void	Update()
	{
		if(false == bIsLoading)
		{
			bIsLoading		= true;
			Invoke("Character1", 0.3f);
			Invoke("Character2", 0.5f);
			Invoke("Character3", 0.7f);
			Invoke("Character4", 0.3f);
			Invoke("TowerRoading", 1.0f);
		}
	}
	
	//--------------------------------------------------------------------------
	void	TowerRoading()
	{
		Tower.SetActive(true);
		Invoke("ActiveObj", 0.5f);
	}
	
	
	//--------------------------------------------------------------------------
	void	ActiveObj()
	{
		HSingleton<HPrefabMng>.I.CreatePrefab("TitleOffset", E_H_RESOURCELOAD.E_2_FBLoginScene, "TitlePrefab", 0);
	}
	
	//--------------------------------------------------------------------------
	void	Character1()
	{
		CharacterLoading[0].SetActive(true);
	}
	
	//--------------------------------------------------------------------------
	void	Character2()
	{
		CharacterLoading[1].SetActive(true);
	}
	
	//--------------------------------------------------------------------------
	void	Character3()
	{
		CharacterLoading[2].SetActive(true);
	}
	
	//--------------------------------------------------------------------------
	void	Character4()
	{
		CharacterLoading[3].SetActive(true);
	}
}
