using UnityEngine;

/// <summary>
/// The countdown animation calls these methods through events, which is why they are private yet in
/// use.
/// </summary>
public class DCountDown3Go : MonoBehaviour
{
	public UISprite pCountDownSprite;
	public TweenScale pScale;
	
	void Start() 
	{
	}
	
	void Update() 
	{
	}
	
	void SetText(string sText)
	{
		// The sprite name is built from the text, so each step needs an atlas sprite named
		// "IGT<text>Sprite".
		pCountDownSprite.spriteName = "IGT" + sText + "Sprite";
		pCountDownSprite.MakePixelPerfect();
		pScale.ResetToBeginning();
		pScale.Play();
	}
	
	void DestroyPrefab()
	{
		HSingleton<HPrefabMng>.I.DestroyPrefab(gameObject);
		// Play begins only when the countdown prefab removes itself.
		HSingleton<DCurStageMng>.I.GameStart();
	}
	
	void PlaySound(int nIndex)
	{
		// nIndex is an offset from E_D_SOUND_COUNTGO, so those sound entries must be consecutive.
		DGameSoundManager.PlaySound(E_D_SOUND_GAME.E_D_SOUND_COUNTGO+nIndex);
	}
}
