/**@file		MCutScene.cs
 * @brief		Cut_statge 2에서 호출 됨.
 */
using UnityEngine;




//--------------------------------------------------------------------------
/** @class		MCutScene
 * @brief		Cut_statge에서 2로 문을 열어주는 역할을 함.
 */
public class MCutScene : MonoBehaviour 
{
	public GameObject		Cut1_Game;
	/// <summary>
	/// 0 is idle, 1 requests the switch, and 2 means done. ChangeState or MCutChange sets 1, and
	/// Update acts only on 1 before moving to 2, so the switch happens once.
	/// </summary>
	public int				nState;

	void	Start()
	{
        if(Application.loadedLevelName != "1_CutScene")
        {
            // Outside the "1_CutScene" scene the cutscene is shown over the menu, so it moves to
            // the "PopupOffset_I" layer.
            gameObject.layer = LayerMask.NameToLayer("PopupOffset_I");
        }
	}

	//--------------------------------------------------------------------------
	void	Update () 
	{
		if(nState == 1)
		{
			Cut1_Game.SetActive(false);
            // In the cutscene scene the second cutscene goes under "Etc"; elsewhere it is parented
            // to the spawned MCutScene1 clone.
            if (Application.loadedLevelName == "1_CutScene")
            {
                HSingleton<HPrefabMng>.I.CreatePrefab("Etc", E_H_RESOURCELOAD.E_1_CutScene, "CutScene/MCutScene2");
            }
            else
            {
                HSingleton<HPrefabMng>.I.CreatePrefab("CutScene/MCutScene1(Clone)", E_H_RESOURCELOAD.E_1_CutScene, "CutScene/MCutScene2");
            }
			nState = 2;
		}
	}

	//-------------------------------------------------------------------
	void	ChangeState()
	{
		nState = 1;
        
	}


	void	OnDestroy()
	{
        // Destroying either cutscene removes both clones. Outside the cutscene scene it restarts
        // the menu BGM, so HMenuSceneMng must exist there.
        HSingleton<HPrefabMng>.I.DestroyPrefab("CutScene/MCutScene1(Clone)");
        HSingleton<HPrefabMng>.I.DestroyPrefab("CutScene/MCutScene2(Clone)");

        if (Application.loadedLevelName != "1_CutScene")
        {
            HSingletonScene<HMenuSceneMng>.I.SoundBGMSource.Play();
        }
	}
}
