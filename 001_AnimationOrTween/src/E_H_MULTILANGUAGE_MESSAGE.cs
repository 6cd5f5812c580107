using UnityEngine;

/// <summary>
/// Indexes into HConfigMng's E_MESSAGE list, so each value must match its text's position there.
/// </summary>
public enum E_H_MULTILANGUAGE_MESSAGE
{
    NeedVersionUp = 0,          // "Client version has been updated..."
    KAKAO_SEND_REQUEST = 12,    // "Completed Sharing on Facebook wall."
    CONNECTING_SERVER = 13,     // "You are logged into the server.", shown as the login starts
}
