using UnityEngine;

/// <summary>
/// Quits the application when the NGUI button is clicked.
/// </summary>
public class DApplicationQuitBtn : MonoBehaviour {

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
		Application.Quit();
	}
}
