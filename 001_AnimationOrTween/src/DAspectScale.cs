/*
 * Sets this object's local scale every frame from the current screen aspect ratio. The 4:3 ratio
 * gets 0.8 in the cut scene level and 0.9 elsewhere. The 3:2, 16:10 and 800x480 ratios get 1.
 */
using UnityEngine;

public class DAspectScale : MonoBehaviour
{

    private Vector3 vVec3;   
    
    // Use this for initialization
    void Awake()
    {
       
    }
	
	// Use this for initialization
	void Start () 
    {
       
    }
	
	// Update is called once per frame
	void Update () 
    {
        if (Application.loadedLevelName == "1_CutScene")
        {
            // In the cut scene, a live ratio and a stored config ratio that are 16:10 and 16:9, in
            // either order, reset the scale to 1 before any per-ratio rule applies.
            if (AspectRatios.GetAspectRatio() == AspectRatio.Aspect16by10 && HSingleton<HConfigMng>.I.Ratio == AspectRatio.Aspect16by9)
            {
                transform.localScale = new Vector3(1f, 1f, 1f);
            }
            else if (AspectRatios.GetAspectRatio() == AspectRatio.Aspect16by9 && HSingleton<HConfigMng>.I.Ratio == AspectRatio.Aspect16by10)
            {
                transform.localScale = new Vector3(1f, 1f, 1f);
            }
            else
            {
                // A ratio not listed, such as 16:9, leaves the scale as last set.
                switch (AspectRatios.GetAspectRatio())
                {
                    case AspectRatio.Aspect3by2:
                    case AspectRatio.Aspect16by10:
                    case AspectRatio.AspectCustom800x480:
                        transform.localScale = new Vector3(1f, 1f, 1f);
                        break;
                    case AspectRatio.Aspect4by3:
                        transform.localScale = new Vector3(0.8f, 0.8f, 1f);
                        break;
                }
            }
        }
        else
        {
            switch (AspectRatios.GetAspectRatio())
            {
                case AspectRatio.Aspect3by2:
                case AspectRatio.Aspect16by10:
                case AspectRatio.AspectCustom800x480:
                    transform.localScale = new Vector3(1f, 1f, 1f);
                    break;
                case AspectRatio.Aspect4by3:
                    transform.localScale = new Vector3(0.9f, 0.9f, 1f);
                    break;
            }
        }
	}
}
