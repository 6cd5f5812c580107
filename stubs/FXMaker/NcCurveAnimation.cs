// Stand-in for FXMaker's NcCurveAnimation (effect asset code): only the duration that NCCurveAnitime scales by game speed.
using UnityEngine;

public class NcCurveAnimation : MonoBehaviour
{
	public float m_fDurationTime;
}
