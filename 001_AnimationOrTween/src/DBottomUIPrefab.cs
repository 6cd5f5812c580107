using UnityEngine;

/// <summary>
/// Only holds a reference to the timer object.
/// </summary>
public class DBottomUIPrefab : MonoBehaviour {

    public GameObject TimerGame;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
