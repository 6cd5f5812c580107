/*
 * Loads friend profile pictures the first time this panel comes near the 2D camera's view, and
 * toggles an enlarged friend view. Update waits until the object's viewport x is between -1 and 1,
 * then runs InitFunc once, and InitFunc starts a Pic download for each matching player entry.
 * FriendInfoView alternates between the grow and shrink animations, and BigDownAniEnd restores the
 * collider size.
 */
using System.Collections.Generic;
using System;
using System.Collections;
using System.Security.Cryptography;
using UnityEngine;
using TowerCommon;
using JsonFx.Json;

public class DFriendInfoPrefab : MonoBehaviour
{
    public BoxCollider FriendInfoCollider;
    public Animation BigInfoAni;
    public Animation TouchAni;

    public UITexture[] BigFBTexture;

    bool bIsScaleUp = false;
    Camera cameras;
    bool bFirstInit = false;

    public List<PFriend> FriendList;

    void Start()
    {
        cameras = GameObject.Find("2D Camera").GetComponent<Camera>();
    }

    void Update()
    {
        // bFirstInit makes InitFunc run only once, even after the object scrolls away again.
        if (bFirstInit == false)
        {
            if (Mathf.Abs(cameras.WorldToViewportPoint(transform.position).x) < 1)
            {
                InitFunc();
                bFirstInit = true;
            }
        }
    }

    void InitFunc()
    {
        for (int i = 0; i < FriendList.Count; i++)
        {
            // Only the first three friends get a picture, so BigFBTexture needs three entries when
            // the list is that long.
            if (i == 3)
                break;

            for (int k = 0; k < HSingleton<YLoginMng>.I.EveryPlayerInfoList.Count; k++)
            {
                // Each entry whose sId matches starts its own download into the same slot, and the
                // slot's parent is shown even with no match.
                if (HSingleton<YLoginMng>.I.EveryPlayerInfoList[k].sId == FriendList[i].friendfbid)
                {
                    StartCoroutine(Pic(BigFBTexture[i], HSingleton<YLoginMng>.I.EveryPlayerInfoList[k].sUrl));
                }
            }
            BigFBTexture[i].transform.parent.gameObject.SetActive(true);
        }
        // With fewer than two friends the collider is disabled.
        if(FriendList.Count < 2)
        {
            FriendInfoCollider.enabled = false;
        }
    }

    void FriendInfoView()
    {
        TouchAni.Play("MButton_Click");
        // bIsScaleUp flips on each call, and a clip that is already playing is not restarted.
        if (bIsScaleUp == true)
        {
            if (!BigInfoAni.IsPlaying("BigDownAni"))
                BigInfoAni.Play("BigDownAni");

            bIsScaleUp = false;
        }
        else
        {
            if (!BigInfoAni.IsPlaying("BigInfoAni"))
                BigInfoAni.Play("BigInfoAni");

            bIsScaleUp = true;
        }

    }

    public void BigDownAniEnd()
    {
        FriendInfoCollider.size = new Vector3(100, 40, 1.0f);
    }

    public IEnumerator Pic(UITexture texture, string sUrl)
    {
        WWW www = new WWW(sUrl);
        // Yielding the WWW resumes once the download finishes.
        yield return www;

        if (www.texture == null)
        {
            Debug.Log("그림이 비어있습니다.");
        }

        texture.mainTexture = (Texture)www.texture;
    }

}
