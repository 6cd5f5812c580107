/*
 * Every frame, sizes a sprite to the configured screen size and stores the detected aspect ratio
 * in the config manager. It then pins width 804 or height 481 and lets the other side follow the
 * sprite's aspect ratio.
 */
using UnityEngine;

public class DAspectSize : MonoBehaviour 
{
    public UISprite BGSprite;

	// Use this for initialization
	void Awake () 
    {
        BGSprite = GetComponent<UISprite>();
	}
	
	// Use this for initialization
	void Start () 
    {
       
    }
	
	// Update is called once per frame
	void Update () 
    {
        BGSprite.width = HSingleton<HConfigMng>.I.nScreenWidth;
        BGSprite.height = HSingleton<HConfigMng>.I.nScreenHeight;


        // DAspectScale compares the live ratio against this stored Ratio in the cut scene.
        HSingleton<HConfigMng>.I.Ratio = AspectRatios.GetAspectRatio();
        
        switch (HSingleton<HConfigMng>.I.Ratio)
        {
            case AspectRatio.Aspect3by2:        
            case AspectRatio.Aspect4by3:
            case AspectRatio.Aspect16by10:
            case AspectRatio.AspectCustom800x480:
                BGSprite.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;                
                BGSprite.width = 804;
                break;
            default:
                BGSprite.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
                BGSprite.height = 481;
                break;
        }        
    }
}
