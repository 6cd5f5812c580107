/*
 * Bundles small public actions for one game object: deactivating it after the current frame,
 * playing the new-tower sound, showing the login button unless the login method is Facebook, and
 * creating two thunder prefabs from game-scene resources.
 */
using UnityEngine;
using System.Collections;

public class DAnimationCtrlEvent : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    public void UnActivate()
    {
        StartCoroutine(WaitDisable());
    }
    IEnumerator WaitDisable()
    {
        // Waiting for end of frame keeps the object active until the current frame finishes
        // rendering.
        yield return new WaitForEndOfFrame();

        gameObject.SetActive(false);
    }

    public void NewTowerBGM()
    {
        DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_NEWTOWER);
    }

    public void PressAnyKey()
    {
        if (HSingleton<YLoginMng>.I.LoginMethod != LOGIN_METHOD.E_1_FACEBOOK)
            HSingleton<YLoginMng>.I.Show_Login_Button();
    }

    public void CreatePrefab()
    {  
        HSingleton<HPrefabMng>.I.CreatePrefab("LThunderOffset",E_H_RESOURCELOAD.E_4_GameScene, "11_Result/FailFolder/LThunderSprite", 0, string.Empty, string.Empty);
        HSingleton<HPrefabMng>.I.CreatePrefab("RThunderOffset",E_H_RESOURCELOAD.E_4_GameScene, "11_Result/FailFolder/RThunderSprite",   0, string.Empty, string.Empty);

    }
}
