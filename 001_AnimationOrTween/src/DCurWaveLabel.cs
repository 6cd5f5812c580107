using UnityEngine;

public class DCurWaveLabel : MonoBehaviour {
    public UILabel pLabel;

	// Use this for initialization
	void Start () {

        // The parent's name must be at least 15 characters long; the two characters from index 13
        // are shown as the wave number.
        string stempName = transform.parent.name.Substring(13, 2);

        pLabel.text = stempName;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
