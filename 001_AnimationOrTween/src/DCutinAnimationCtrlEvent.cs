/*
 * Chains two cut-in steps through the prefab manager. Cutin1End spawns "DCutScene2" and then
 * destroys its own object. FadeOut spawns the fade-out prefab and hooks DCutSceneMng.SceneChange
 * to its sprite tween, so the login scene loads when the fade ends.
 */
using UnityEngine;

public class DCutinAnimationCtrlEvent : MonoBehaviour 
{
	public GameObject	Cutin2Game;
	public GameObject	FadeOutGame;
	 
	//--------------------------------------------------------------------------
	void	Start()
	{
	}

	//--------------------------------------------------------------------------
	void	Update()
	{
		 
	}


	//--------------------------------------------------------------------------
	public void	Cutin1End()
	{
		HSingleton<HPrefabMng>.I.CreatePrefab("Etc", E_H_RESOURCELOAD.E_1_CutScene, "DCutScene2", -1);
		HSingleton<HPrefabMng>.I.DestroyPrefab(gameObject);
	}

	//--------------------------------------------------------------------------
	public void	FadeOut()
	{
		FadeOutGame = HSingleton<HPrefabMng>.I.CreatePrefab("Etc", E_H_RESOURCELOAD.E_1_CutScene, "DFadeOutGame", -1);
		// The spawned prefab needs a child named exactly "FadeOutSprite" that carries a
		// TweenAlpha, or this line throws before the callback is added.
		FadeOutGame.transform.FindChild("FadeOutSprite").GetComponent<TweenAlpha>().AddOnFinished(HSingletonScene<DCutSceneMng>.I.SceneChange);
	}
}
