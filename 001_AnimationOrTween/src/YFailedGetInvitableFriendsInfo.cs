/*
 * Popup handlers: one re-sends the invitable-friends graph request with the login manager's
 * callback, and both remove the popup found by its clone name.
 */
using UnityEngine;
public class YFailedGetInvitableFriendsInfo : MonoBehaviour {

    void GetInfoAgain()
    {
        Facebook.instance.graphRequest("me/invitable_friends", new System.Action<string, object>(HSingleton<YLoginMng>.I.GetInvitable_friends));
        HSingleton<HPrefabMng>.I.DestroyPrefab(GameObject.Find("YInvitableMessagePopupPrefab(Clone)"));
    }

    void DestroyPopup()
    {
        HSingleton<HPrefabMng>.I.DestroyPrefab(GameObject.Find("YInvitableMessagePopupPrefab(Clone)"));
    }

}
