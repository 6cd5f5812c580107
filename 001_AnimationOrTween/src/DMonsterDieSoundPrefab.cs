using UnityEngine;

public class DMonsterDieSoundPrefab : MonoBehaviour {

    public AudioSource SoundSource;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Hides itself once the clip stops; a source that never started hides on the first frame.
        if (!SoundSource.isPlaying)
        {
            this.gameObject.SetActive(false);
        }
    }
}
