/*
 * Fills a panel with the player's own name and ranking, then downloads the player's picture in a
 * coroutine started by Start. The texture is assigned when the download finishes, even if it is
 * null.
 */
using UnityEngine;
using System.Collections;

public class YOnlyMyInfoPrefab : MonoBehaviour {

    public UITexture PictureTexture;
    public UILabel NameLabel;
    public UILabel GradeLabel;

	// Use this for initialization
	void Start () {

        NameLabel.text = HSingleton<YLoginMng>.I.MyInfo.sName;
        GradeLabel.text = HSingleton<YLoginMng>.I.MyInfo.nRanking.ToString();
        StartCoroutine(Pic());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    System.Collections.IEnumerator Pic()
    {
        WWW www = new WWW(HSingleton<YLoginMng>.I.MyInfo.sUrl);
        yield return www;

        if (www.texture == null) 
        {
            Debug.Log("그림이 비어있습니다.");   
        }            

        PictureTexture.mainTexture = www.texture;
    }

    void OnDestroy()
    {
        // When Unity destroys this object, it is also passed to HPrefabMng.DestroyPrefab.
        HSingleton<HPrefabMng>.I.DestroyPrefab(this.gameObject);
    }
}
