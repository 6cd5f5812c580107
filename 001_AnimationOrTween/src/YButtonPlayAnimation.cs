/*
 * Shares a screenshot: Share shows a waiting popup and starts a coroutine chain. The chain removes
 * the popup after two seconds, captures the screen to PNG bytes and a file, then passes the bytes
 * to the login manager's Share and shows a confirmation popup. The pushed flag blocks new shares
 * until the chain ends.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;

public class YButtonPlayAnimation : MonoBehaviour {
    public GameObject Button;                       // Button 오브젝트

    private byte[] SharePicBytes;                   // 바이트화된 스크린샷 PNG
    private bool pushed;

    // Use this for initialization
	void Start () {
        pushed = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// ==================================================================================
    void Share()
    {
        if (!pushed)
        {
            // Waiting 로딩 창
            HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_3_StageSelectScene, "YInviteFriendsLoadingPrepab", string.Empty, string.Empty); 

            StartCoroutine(Waitingtime());
            pushed = true;
        }

    }

    IEnumerator Waitingtime()
    {
        yield return new WaitForSeconds(2f);
        // Waiting 로딩 창 파괴
        HSingleton<HPrefabMng>.I.DestroyPrefab(GameObject.Find("YInviteFriendsLoadingPrepab(Clone)"));

        StartCoroutine(startshare());
    }

    IEnumerator startshare()
    {
        yield return new WaitForSeconds(0.5f);
        // ReadPixels reads the current render target, so the capture waits until the frame has
        // finished drawing.
        yield return new WaitForEndOfFrame();
        // 스샷 찍기
        var image = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
        image.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        image.Apply();
        SharePicBytes = image.EncodeToPNG();
        // Only the PNG bytes are kept; the texture is freed at once.
        DestroyImmediate(image);
        // The file is named after the player's id, e.g. id 123 gives persistentDataPath/123.png,
        // overwriting any earlier capture.
        string pathToImage = Application.persistentDataPath + "/" + HSingleton<YLoginMng>.I.MyInfo.sId + ".png";
        System.IO.File.WriteAllBytes(pathToImage, SharePicBytes);
        HSingleton<HPrefabMng>.I.CreateLoadingPrefab(true, true, "PopupOffset");
        StartCoroutine(ScreenShot());
    }

    IEnumerator ScreenShot()
    {
        yield return new WaitForEndOfFrame();
        // Cleared here, at the chain's end, so a second Share during the waits does nothing.
        pushed = false;
        HSingleton<YLoginMng>.I.Share(SharePicBytes);
        HSingleton<HPrefabMng>.I.DestroyLoadingPrefab();
        HSingleton<HPrefabMng>.I.CreateMessagePopupPrefab(
                    "PopupOffset", "DCancelBtn",
                    Vector3.zero,
                    HSingleton<HConfigMng>.I.GetMultiLanguageText(E_H_MULTILANGUAGE_KIND.E_MESSAGE, (int)E_H_MULTILANGUAGE_MESSAGE.KAKAO_SEND_REQUEST), string.Empty,
                    false, E_H_POPUPWINDOWTYPE.E_OK);
    }


}
