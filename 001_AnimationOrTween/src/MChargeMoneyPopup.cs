/*
 * Gem charge popup that shows the user's gem count on Start and refreshes it after a successful
 * purchase. Each success or failure is logged as JSON with the user, account id, gem count and
 * last purchase currency. Closing the popup outside 4_GameScene also updates HMenuSceneMng's
 * nChargeState.
 */
using UnityEngine;
using System.Collections.Generic;
using JsonFx.Json; 
public class MChargeMoneyPopup : MonoBehaviour
{
    private int nMoney = 0;

    public UILabel pMoney_Label = null;

	// Use this for initialization
	void Start () 
    {
        nMoney = HSingleton<HMng>.I.UserTable.gem;
        pMoney_Label.text = nMoney.ToString();
	}
	
    void DestroyPrefab()
    {
        // In any scene but 4_GameScene, a charge state of 1 becomes 3 and every other state
        // becomes 4.
        if (!Application.loadedLevelName.Equals("4_GameScene"))
        {
			if (HSingletonScene<HMenuSceneMng>.I.nChargeState == 1)
			{
				HSingletonScene<HMenuSceneMng>.I.nChargeState = 3;
			}
			else
			{
				HSingletonScene<HMenuSceneMng>.I.nChargeState = 4;
			}
        }
        
		HSingleton<HPrefabMng>.I.DestroyPrefab(this.transform.name);
    }

    void OnDestroy()
    {
        pMoney_Label = null;
    }
    void OnGemBuySuccess()
    {
        // Reads the gem count again from UserTable, so the label shows the value after the
        // purchase.
        pMoney_Label.text = HSingleton<HMng>.I.UserTable.gem.ToString();



        Dictionary<string, string> request = new Dictionary<string, string>();
        
        string sId = string.Empty;

        // The logged id is sFbId under the E_1_FACEBOOK login method and sMbId under any other
        // method.
        if (HSingleton<YLoginMng>.I.LoginMethod == LOGIN_METHOD.E_1_FACEBOOK)
            sId = HSingleton<HMng>.I.sFbId;
        else
            sId = HSingleton<HMng>.I.sMbId;

        request.Add("user", HSingleton<HMng>.I.UserTable.user.ToString());
        request.Add("id", sId);
        request.Add("gem", HSingleton<HMng>.I.UserTable.gem.ToString());
        request.Add("currency", HSingleton<HMng>.I.sLastBuyCurrency.ToString());

        HSingleton<HEtcMng>.I.LogRequest.SendLog(
            "3",
            "gem buy",
            HSingleton<HMng>.I.UserTable.user.ToString(),
            sId,
            JsonFx.Json.JsonWriter.Serialize(request));
    }
    /// <summary>
    /// Logs the same fields as a success under code "4" and leaves the gem label as it was.
    /// </summary>
    void OnGemBuyFail()
    {
        Dictionary<string, string> request = new Dictionary<string, string>();
        
        string sId = string.Empty;

        if (HSingleton<YLoginMng>.I.LoginMethod == LOGIN_METHOD.E_1_FACEBOOK)
            sId = HSingleton<HMng>.I.sFbId;
        else
            sId = HSingleton<HMng>.I.sMbId;

        request.Add("user", HSingleton<HMng>.I.UserTable.user.ToString());
        request.Add("id", sId);
        request.Add("gem", HSingleton<HMng>.I.UserTable.gem.ToString());
        request.Add("currency", HSingleton<HMng>.I.sLastBuyCurrency.ToString());

        HSingleton<HEtcMng>.I.LogRequest.SendLog(
            "4",
            "gem buy",
            HSingleton<HMng>.I.UserTable.user.ToString(),
            sId,
            JsonFx.Json.JsonWriter.Serialize(request));
    }
}
