using UnityEngine;

public class HGotoStart : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
        // If this scene is opened without a 0_Mngs object, the game starts over from 1_CutScene.
        if( GameObject.Find( "0_Mngs" ) == null )
        {
            Application.LoadLevel( "1_CutScene" );
        }
    }
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
