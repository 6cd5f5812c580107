using UnityEngine;

public class DGotoStoreBtn : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    void OnClick()
    {
        // Opens the store page and quits the application in the same click.
        Application.OpenURL(HSingleton<HMng>.I.sStoreUrl);
        Application.Quit();
    }
}
