/*
 * Plays the alpha tween on enable and hides the object in OnFinished. Disabling rewinds the tween
 * for the next showing.
 */
using UnityEngine;

public class DNotBuildUIPrefab : MonoBehaviour
{
	public UISprite NotBuildUISprite;
	public TweenAlpha NotBuildTween;
	
	void OnEnable () 
	{
		NotBuildTween.enabled = true;
	}
	
	void OnDisable()
	{
		NotBuildTween.ResetToBeginning();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	public void OnFinished()
	{
		gameObject.SetActive(false);
	}
}
