/*
 * Plays the button animation and then opens the friend-invite list popup. When the invitable
 * friend count is zero or negative, a message popup opens instead and the method returns early.
 */
using UnityEngine;


public class YFriendsInvitationButton : MonoBehaviour {

    public GameObject ButtonClick;

    void InviteFriends()
    {
        ButtonClick.animation.Play();

        if (HSingleton<YLoginMng>.I.nInvitableFriendsCount <= 0)
        {
            HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_3_StageSelectScene, "YInvitableMessagePopupPrefab", string.Empty, string.Empty);
            return;
        }
        else
        {
            HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_3_StageSelectScene, "YInviteFriendsPopUpPrefab", string.Empty, string.Empty);
        }
    }
}
