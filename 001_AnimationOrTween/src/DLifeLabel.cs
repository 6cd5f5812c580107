using UnityEngine;

public class DLifeLabel : MonoBehaviour
{
	public UILabel pLabel;
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Life can drop below zero, but the label shows at least 0.
		if(HSingleton<DCurStageMng>.I.nCarrotLife < 0)
		{
			pLabel.text = "0";
		}
		else
		{
		   pLabel.text = HSingleton<DCurStageMng>.I.nCarrotLife.ToString();
		}
	}
}
