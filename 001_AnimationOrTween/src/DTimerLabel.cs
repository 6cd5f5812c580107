using UnityEngine;

/// <summary>
/// Shows the game timer rounded down to whole units.
/// </summary>
public class DTimerLabel : MonoBehaviour {

    public UILabel TimerLabel;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        TimerLabel.text = ((int)DGameTimer.I.DefaultGameTime).ToString();
	}
}
