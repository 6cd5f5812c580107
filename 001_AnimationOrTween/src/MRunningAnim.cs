/**@file		MRunningAnim.cs
 * @brief		CutScene2용 달리는 주인공(?) 애니메이션 관련 클래스
 */
using UnityEngine;

//----------------------------------------------------------------------
/** @class		MRunningAnim
 *	@brief		달리는 주인공의 애니매션 출력
 */
public class MRunningAnim : MonoBehaviour 
{
	/// <summary>
	/// Plays the run sprite animation three times in total, then leaves it stopped.
	/// </summary>
	private	UISpriteAnimation	Run_Anim;
	private int nStack;

	void	Start()
	{
		Run_Anim = GetComponent<UISpriteAnimation>();
	}


	void	Update()
	{
		// nStack counts restarts; after three the last frame stays shown.
		if(3 <= nStack)
		{
			return;
		}

		if(!Run_Anim.isPlaying)
		{
			Run_Anim.Reset();
			nStack++;
		}
	}
}
