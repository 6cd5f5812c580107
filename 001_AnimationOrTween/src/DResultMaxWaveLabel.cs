/**@file		DResultMaxWaveLabel.cs
 * @brief		스테이지 결과창의 몇 웨이브인지 출력 관련 스크립트
 */

using UnityEngine;


//---------------------------------------------------------------------------
/** @class		DResultMaxWaveLabel
 *	@brief		결과창에서 최대 출력 가능한 웨이브
 */
public class DResultMaxWaveLabel : MonoBehaviour
{
	public UILabel		pLabel;

	//-----------------------------------------------------------
	void	Start()
	{
		// Shows as "/ N" after the current wave label.
		pLabel.text	= "/ " +DStaticResult.nCurStageMaxWave.ToString();
	}

	//-----------------------------------------------------------
	void	Update()
	{
	}
}
