/*
 * Rescales a curve animation's duration by the game speed each frame, starting from the base
 * duration captured in Start; speed 2 turns 1.0 seconds into 0.5.
 */
using UnityEngine;

public class NCCurveAnitime : MonoBehaviour {

    private NcCurveAnimation NcCurveAni;
    private float fBasicDurationTime;
    // Use this for initialization
    void Awake()
    {
        NcCurveAni = GetComponent<NcCurveAnimation>();
    }

	void Start () {
        fBasicDurationTime = NcCurveAni.m_fDurationTime;
    }
	
	// Update is called once per frame
	void Update ()
    {
        // A speed of zero or a missing timer keeps the base duration.
        if (DGameTimer.I == null)
            NcCurveAni.m_fDurationTime = fBasicDurationTime / 1;
        else
            NcCurveAni.m_fDurationTime = fBasicDurationTime / (DGameTimer.I.nGameSpeed == 0 ? 1 : DGameTimer.I.nGameSpeed);
    }
}
