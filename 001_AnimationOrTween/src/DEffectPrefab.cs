using UnityEngine;

public class DEffectPrefab : MonoBehaviour {

    public UISpriteAnimation pEffectAni;
	// Use this for initialization
    void OnEnable()
    {
        // Restarts the animation each time a pooled instance is reused.
        pEffectAni.Reset();
    }

	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
        if (!pEffectAni.isPlaying)
        {
            DestroyPrefab();
        }
    }

    public void DestroyPrefab()
    {
        this.gameObject.SetActive(false);
    }
}
