using UnityEngine;

public class DMaxWaveLabel : MonoBehaviour {
    public UILabel pLabel;

	// Use this for initialization
	void Start () {
        // The "00" format pads to two digits, so 5 shows as "05".
        pLabel.text = HSingleton<DCurStageMng>.I.nMaxWave.ToString("00");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
