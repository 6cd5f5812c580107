/**@file		MSpotlightAnim.cs
 * @brief		CutScene1용 조명 애니메이션 관련 클래스
 */
using UnityEngine;


//---------------------------------------------------------------------
/** @class		MSpotlightAnim
 *	@brief		CutScene1에서 출력되는 조명 애니메이션
 */

public class MSpotlightAnim : MonoBehaviour 
{


	/// <summary>
	/// Empty; the spotlight is driven by its animation alone.
	/// </summary>
	void	Start()
	{
	}


	void	Update()
	{		
	}
}
