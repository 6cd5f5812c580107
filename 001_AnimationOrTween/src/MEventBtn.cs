/*
 * Opens the event popup under PopupOffset when this object receives OnClick; OnDestroy does
 * nothing.
 */
using System.Security.Cryptography;
using UnityEngine;

public class MEventBtn : MonoBehaviour
{
    void OnDestroy()
    {
    }

    void OnClick()
    {
        HSingleton<HPrefabMng>.I.CreatePopupPrefab("PopupOffset", E_H_RESOURCELOAD.E_3_StageSelectScene, "MEventPopupPrefab", string.Empty, string.Empty);
    }
}
