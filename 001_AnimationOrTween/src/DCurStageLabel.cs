using UnityEngine;

public class DCurStageLabel : MonoBehaviour 
{
	public UILabel pLabel;
	// Use this for initialization
	void Start () 
	{
		// Shows the stage number once, when the label starts.
		pLabel.text = HSingleton<HMng>.I.nPlayingStage.ToString();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
