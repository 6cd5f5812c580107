/*
 * Mail button that requests a mail import when created and shows its badge sprite every frame
 * while HMng's MailInfoList has any entry. A click opens the mailbox popup under PopupOffset, and
 * OnMailImportSuccess destroys the object named DMailBoxPopupPrefab(Clone).
 */
using UnityEngine;

public class DMailBtn : MonoBehaviour
{
    public UnityEngine.Animation Touch_Anim = null;
    public UISprite MailHaveSprite = null;

    void Awake()
    {
        HSingleton<HEtcMng>.I.UserRequest.SendMailImport(HSingleton<HMng>.I.UserTable.user.ToString());
    }
	
	// Update is called once per frame
	void Update () {
        // Polled every frame, so the badge follows the list as mails are added or removed.
        if (HSingleton<HMng>.I.MailInfoList.Count > 0)
        {
            MailHaveSprite.enabled = true;
        }
        else
        {
            MailHaveSprite.enabled = false;
        }
	}

    void OnClick()
    {
        Touch_Anim.Play("MButton_Click");

        GameObject MailBoxPopupPrefab = HSingleton<HPrefabMng>.I.CreatePopupPrefab(
            "PopupOffset", 
            E_H_RESOURCELOAD.E_3_StageSelectScene, 
            "DMailBoxPopupPrefab");
    } 

    void OnDestroy()
    {  

    }

    void OnMailImportSuccess()
    {
        HSingleton<HPrefabMng>.I.DestroyPrefab("DMailBoxPopupPrefab(Clone)");
    }
    void OnMailImportFail()
    {
    }
}
