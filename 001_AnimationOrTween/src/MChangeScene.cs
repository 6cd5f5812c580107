/**@file		MChangeScene.cs
 * @brief		컷씬 statge1의 문을 바꿔준다.
 */
using UnityEngine;



//-----------------------------------------------------------
/** @class		MChangeScene
 *	@brief		컷씬 statge1의 문을 바꿔준다.
 */
public class MChangeScene : MonoBehaviour 
{
	/// <summary>
	/// 0 waits, 1 means the door change was requested, 2 means the menu change is already
	/// scheduled.
	/// </summary>
	private	int		nState;

	public	GameObject	Change_Game;

	void	Update () 
	{
		// State moves to 2 in the same frame, so ChangeMenu is scheduled once per request.
		if(1 == nState)
		{
			Change_Game.SetActive(true);
			Invoke("ChangeMenu", 3.0f);
			nState = 2;
		}
        
	}

	/// <summary>
	/// Called by name (animation event or message), which is why it has no callers in code.
	/// </summary>
	void	ChangeScene()
	{
		nState = 1;
	}

	void	ChangeMenu()
	{
		// In the intro scene, the cut-in being watched is recorded so later launches skip it;
		// elsewhere only the cut-scene prefab is removed.
		if("1_CutScene" == Application.loadedLevelName)
		{
			PlayerPrefs.SetInt("CutScene", 1);
			Application.LoadLevel("2_FBLoginScene");
		}
		else
		{

			HSingleton<HPrefabMng>.I.DestroyPrefab("CutScene/MCutScene1(Clone)");
		}

	}
}
