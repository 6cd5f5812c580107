/*
 * Each frame, eases the shown money toward the stage's current amount.
 */
using UnityEngine;

public class DCurMoneyLabel : MonoBehaviour {
    public UILabel pLabel;
    int nCurrMoney;
    int nMaxMoney;
    float fTime;

    float fSpeed = 1.0f;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        nMaxMoney = HSingleton<DCurStageMng>.I.nMoney;
        // fSpeed carries the SmoothDamp velocity between frames. The result is truncated to an int
        // every frame.
        nCurrMoney = (int)Mathf.SmoothDamp(nCurrMoney, nMaxMoney, ref fSpeed, 0.1f);
        // Within ±10 of the target, the value snaps to it exactly, so 495 becomes 505.
        if (nCurrMoney >= nMaxMoney - 10 && nCurrMoney <= nMaxMoney + 10)
        {
            nCurrMoney = nMaxMoney;
        }
        pLabel.text = nCurrMoney.ToString();

	}
}
