/*
 * Plays an intro animation, then loops the normal animation whenever nothing is playing. The first
 * mouse press after the normal animation has started plays the selection animation and asks the
 * login manager to change scene; bChk blocks any later presses.
 */
using UnityEngine;

public class MTouchScreenToStart : MonoBehaviour 
{
	Animation	Touch_Anim	= null;
	bool		bChk		= false;			//  true	=> 메인화면으로..
	bool		bIsNormal	= false;			//  true	=> NomalAnimation 

	void Awake()
	{
		Touch_Anim	= this.GetComponent<Animation>();
		Touch_Anim.Play("MTouchScreenToStartAction");
	}
	void Update () 
	{
		if(!Touch_Anim.isPlaying)
		{
			// bIsNormal makes sure clicks during the intro animation are ignored.
			bIsNormal = true;
			Touch_Anim.Play("MTouchScreenToStartNormal");
		}
		else if(bIsNormal && Input.GetMouseButtonDown(0) && bChk == false )
		{
			Touch_Anim.Play("MTouchScreenToStartSelection");
            HSingletonScene<HFBLoginSceneMng>.I.SceneChangeInvoke();
			bChk = true;
		}
	}
}
