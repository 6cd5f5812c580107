/*
 * Creates one wave label per wave in a vertical column at start. Each frame, it eases this
 * object's y toward a position derived from the current wave index.
 */
using UnityEngine;

public class MWaveEffect : MonoBehaviour {

    public GameObject[] Effect_Game;
    
	// Use this for initialization
	void Start ()
    {
        // The array is sized to nMaxWave; with 0 waves, no labels are made.
        Effect_Game = new GameObject[HSingleton<DCurStageMng>.I.nMaxWave];

        for (int i = 0; i < HSingleton<DCurStageMng>.I.nMaxWave; ++i)
        {
            if (i < 10)
            {
                // Indices below 10 get a leading 0 so the suffix is always two digits, as in
                // "MCurWaveLabel07". These digits are what DCurWaveLabel reads at positions 13–14
                // of its parent's name.
                Effect_Game[i] = HSingleton<HPrefabMng>.I.CreatePrefab("0_CurWaveOffset", E_H_RESOURCELOAD.E_4_GameScene, "5_UI/TopUI/MCurWaveLabel",
                    -1, "MCurWaveLabel0" + i, string.Empty);
            }
            else
            {
                Effect_Game[i] = HSingleton<HPrefabMng>.I.CreatePrefab("0_CurWaveOffset", E_H_RESOURCELOAD.E_4_GameScene, "5_UI/TopUI/MCurWaveLabel",
                   -1, "MCurWaveLabel" + i, string.Empty);
            }
            



            Vector3 OffsetPos = Effect_Game[i].transform.localPosition;
            OffsetPos.x = 0.0f;
            // Labels are spaced 43 units apart going down: label 2 sits at y -86.
            OffsetPos.y = -43.0f * i;
            Effect_Game[i].transform.localPosition = OffsetPos;
        }
	}
	
	// Update is called once per frame
	void Update () {
        Vector3 Offset = transform.localPosition;
        // The target rises 43 per wave, the same step as the label spacing. nCurWave 0 gives 40
        // and nCurWave 2 gives 126. The interpolation factor 20 * deltaTime is clamped to 1 by
        // SmoothStep.
        Offset.y = Mathf.SmoothStep(Offset.y, -3.0f + 43.0f * (HSingleton<DCurStageMng>.I.nCurWave + 1), 20.0f * Time.deltaTime);
        transform.localPosition = Offset;
	}

    void OnDestroy()
    {
        Effect_Game = null;
    }

}
