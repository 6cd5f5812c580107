using UnityEngine;

public class DAutoRatioScale : MonoBehaviour 
{    
    // Use this for initialization
    void Start () 
    {
        // Applied only once, at start. Later changes to RatioScaleVec are not picked up.
        transform.localScale = HSingleton<HConfigMng>.I.RatioScaleVec;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
