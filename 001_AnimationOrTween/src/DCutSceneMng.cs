/*
 * Plays the opening cutscene only until it has once been finished. Start reads the "CutScene"
 * PlayerPrefs flag: at 0 it spawns the first cutscene prefab after half a second, and otherwise it
 * loads the login scene after 0.1 s. SceneChange sets the flag to 1 before loading, so later runs
 * skip the cutscene. OnDestroy calls the config manager's SetRatio.
 */
using UnityEngine;

public class DCutSceneMng : HSingletonScene<DCutSceneMng>
{
	 
	public GameObject CutScene1Game;

	//--------------------------------------------------------------------------
	protected DCutSceneMng()
	{
	}

	//--------------------------------------------------------------------------
	void	Awake()
	{
	}

	//--------------------------------------------------------------------------
	void	Start()
	{
		// GetInt returns 0 for a key that was never saved, so a first launch takes the cutscene
		// branch.
		if(0 == PlayerPrefs.GetInt("CutScene"))
		{
			Invoke("CutScene1Start", 0.5f); 
		}
		else
		{
			Invoke("SceneChange", 0.1f);
		}
	}

	//--------------------------------------------------------------------------
	void	Update()
	{
		
	}

	//--------------------------------------------------------------------------
	void	OnDestroy()
	{
        HSingleton<HConfigMng>.I.SetRatio();
	}

    void CutScene1Start()
    {
        HSingleton<HPrefabMng>.I.CreatePrefab("Etc", E_H_RESOURCELOAD.E_1_CutScene, "CutScene/MCutScene1");
    }

    /// <summary>
    /// Public so that other objects can call it; DCutinAnimationCtrlEvent registers it as the
    /// finish callback of its fade-out tween.
    /// </summary>
    public void SceneChange()
    {
        PlayerPrefs.SetInt("CutScene", 1);
        Application.LoadLevelAsync("2_FBLoginScene");
    }


}
