/*
 * Builds the two info requests: each method packs the user id, the device id and sFbId into a
 * dictionary, encrypts it with AES_encrypt and passes it to DNetworkMng.SendData with a PHP path
 * and a message name.
 */
using System.Collections.Generic;
using UnityEngine;

public class PInfoRequest : MonoBehaviour
{
    // url path
    public string url_Path = string.Empty;

    // for Client
    public void SendInfoAll(string user)
    {
        Dictionary<string, string> data = new Dictionary<string, string>();
        data.Add("user", user);
        data.Add("deviceid", HSingleton<HMng>.I.GetDeviceId());
        data.Add("fbid", HSingleton<HMng>.I.sFbId);

        // The reply is routed to PInfoResponse.ReceiveInfoAll, which decrypts it with AES_decrypt
        // from the same DSharePrefMng instance.
        HSingleton<DNetworkMng>.I.SendData(HSingleton<DSharePrefMng>.I.AES_encrypt(data), "info/info_all.php", "OnInfoAll",
                                           PInfoResponse.ReceiveInfoAll, true);
        data.Clear();
    }

    public void SendInfoShop(string user)
    {
        Dictionary<string, string> data = new Dictionary<string, string>();
        data.Add("user", user);
        data.Add("deviceid", HSingleton<HMng>.I.GetDeviceId());
        data.Add("fbid", HSingleton<HMng>.I.sFbId);

        HSingleton<DNetworkMng>.I.SendData(HSingleton<DSharePrefMng>.I.AES_encrypt(data), "info/info_shop.php", "OnInfoShop",
                                           PInfoResponse.ReceiveInfoShop, true);
        data.Clear();
    }
}
