using UnityEngine;

public class HDestoryPrefab : MonoBehaviour {
    public UISprite pSprite;
    // Use this for initialization
	void Start ()
    {
	}

    // Update is called once per frame
    void Update ()
    {
	}

    void DestroyPrefab()
    {
        // Passes this object's name, not the object itself.
        HSingleton<HPrefabMng>.I.DestroyPrefab( transform.name );
    }

    public void SetSprite(int nIdx)
    {
        // nIdx 2 selects sprite "ThunderItem2"; MakePixelPerfect resizes to that sprite.
        pSprite.spriteName = "ThunderItem" + nIdx;
        pSprite.MakePixelPerfect();
    }

}
