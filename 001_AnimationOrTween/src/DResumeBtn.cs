/*
 * Resumes play after a short delay: it clears the pause-popup and clear-send flags, resumes the
 * timer unless bIsPause is set, and removes the pause popup.
 */
using UnityEngine;

public class DResumeBtn : MonoBehaviour
{
	private Animation Btn_Anim;
	// Use this for initialization
	void Start () 
	{
		Btn_Anim = GetComponent<Animation>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick () 
	{
		if(false == HSingleton<DCurStageMng>.I.bIsClearSend)
		{
			Btn_Anim.Play();
			// The 0.1 second delay lets the button animation begin before the popup is destroyed.
			Invoke ("SemiDelay", 0.1f);
		}
	}
	
	void SemiDelay()
	{
		HSingleton<DCurStageMng>.I.bIsCreatePausePopup = false;
		HSingleton<DCurStageMng>.I.bIsClearSend = false;
		if(false == HSingleton<DCurStageMng>.I.bIsPause)DGameTimer.I.Resume();
		HSingleton<HPrefabMng>.I.DestroyPrefab("5_UI/DPausePopupPrefab(Clone)");
	}
}
