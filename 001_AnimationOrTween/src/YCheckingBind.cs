/*
 * Handles a confirm dialog for Facebook binding. Bind sets BindInGame to 1, closes the dialog and
 * starts a Facebook login with the read permissions stored on YLoginMng, while CancelToBind only
 * closes the dialog.
 */
using UnityEngine;

public class YCheckingBind : MonoBehaviour {

    public UILabel FristLine;
    public UILabel Second;

	// Use this for initialization
	void Start () {
	}

    void Bind()
    {
        Debug.Log("바인딩 시작");
        HSingleton<YLoginMng>.I.BindInGame = 1;
        HSingleton<HPrefabMng>.I.DestroyPrefab(GameObject.Find("YCheckingBind(Clone)"));
       
        FacebookAndroid.loginWithReadPermissions(HSingleton<YLoginMng>.I.sFirstPermissions);
    }

    void CancelToBind()
    {
        Debug.Log("바인딩 취소");
        HSingleton<HPrefabMng>.I.DestroyPrefab(GameObject.Find("YCheckingBind(Clone)"));
    }

}
