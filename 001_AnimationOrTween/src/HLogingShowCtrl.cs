using UnityEngine;

public class HLogingShowCtrl : MonoBehaviour {
    float fDeltaTime = 0f;
    public float fDelayTime = 5f;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        // 시간마다 파괴
        if (fDeltaTime >= fDelayTime )
        {
            // Destroys by name after fDelayTime seconds; the timer resets in case the object still
            // exists.
            HSingleton<HPrefabMng>.I.DestroyPrefab( transform.name );
            fDeltaTime = 0f;
        }
        else
            fDeltaTime += Time.deltaTime;
    }
}
