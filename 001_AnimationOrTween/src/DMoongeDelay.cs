/**@file		DMoongeDelay.cs
 * @brief		시간차 뭉게뭉게 구름 알파값 조정을 위한 스크립트
 */

using UnityEngine;

//--------------------------------------------------------------
/** @class		DMoongeDelay
 *	@brief		시간차 두고 등장하는 뭉게뭉게 구름의 알파값 조정
 */
public class DMoongeDelay : MonoBehaviour 
{
	/// <summary>
	/// Fades a cloud in and out: wait fStartDelay, rise to 1, fall to 0, hold at 0 for fTermDelay,
	/// then repeat.
	/// </summary>
	private	bool		bIsUpAlpha;
	private	UISprite	pSprite;
	private	float		fAlpha;

	public	float		fStartDelay;	// 처음 딜레이
	private	float		fDelayCheck;
	public	float		fTermDelay;		// 주기 딜레이
	private	float		fTermCheck;

	//--------------------------------------------------------------
	void	Start()
	{
		fAlpha			=0;
		pSprite			= GetComponent<UISprite>();
		fTermCheck		=0;
		// The start delay is timed from Start, not from scene load.
		fDelayCheck		=Time.time;
	}

	//--------------------------------------------------------------
	void	Update()
	{			
		if(Time.time-fDelayCheck >=fStartDelay)
		{
			if(true == bIsUpAlpha)
			{
				// Half a second per full fade at the smoothed frame rate.
				fAlpha		+=Time.smoothDeltaTime*2;
				if(1 <= fAlpha)
				{
					bIsUpAlpha	= false;				
				}
			}
			else
			{
				fAlpha-=Time.smoothDeltaTime*2;
				if(0 >= fAlpha)
				{
					// Zero marks the hold timer as not yet started, so only the first frame at 0
					// alpha sets it.
					if(0==fTermCheck)
					{
						fTermCheck	=Time.time;
					}

					if(Time.time-fTermCheck >= fTermDelay)
					{
						bIsUpAlpha	= true;
						fTermCheck	=0;
					}
					// Clamped to 0 so a frame overshoot does not carry a negative alpha into the
					// next rise.
					fAlpha=0;
				}
			}
		 }
		 
		pSprite.alpha=fAlpha;

	}
}
