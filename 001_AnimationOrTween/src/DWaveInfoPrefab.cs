using UnityEngine;

public class DWaveInfoPrefab : MonoBehaviour {
    public GameObject BasicWaveGame;
    public GameObject FinalWaveGame;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Shows the final-wave display in place of the basic one.
    /// </summary>
    void SetFinalWave()
    {
        BasicWaveGame.SetActive(false);
        FinalWaveGame.SetActive(true);
    }
}
