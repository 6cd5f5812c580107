/**@file		MCutChange.cs
 * @brief		컷씬 2 실행시 관련 클래스
 */
using UnityEngine;


//-------------------------------------------------------------------
/** @class		MCutchage
 *	@brief		컷씬 2로 넘어가는 문을 열어준다.
 */
public class MCutChange : MonoBehaviour 
{
	/// <summary>
	/// Shared state field of the cut-scene; setting it to 1 makes MCutScene spawn the second
	/// cut-scene on its next Update.
	/// </summary>
	public MCutScene		Cut_Script;
	 
	//--------------------------------------------------------------------------
	void	Start()
	{
	}

	//--------------------------------------------------------------------------
	void	Update()
	{
		
	}

	/// <summary>
	/// Called by name from an animation event.
	/// </summary>
	void	ChangeScene()
	{
		Cut_Script.nState = 1;
	}
}
