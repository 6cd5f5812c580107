/*
 * Builds and runs the mailbox popup from HSingleton<HMng>.I.MailInfoList, with one list-item
 * prefab per entry, a loading overlay and an empty-state object. The items are created 0.1 s after
 * Awake. Each receive goes out through an item's SendMailReceive, which stores the item's index in
 * nReceiveItemIdx and shows the loading overlay. OnMailReceiveSuccess then removes the matching
 * row, repositions the grid and logs the result, while OnMailReceiveFail hides the overlay and
 * logs. In receive-all mode each success schedules NextReceive again, so the list drains from its
 * last item until it is empty or a receive fails.
 */
using UnityEngine;
using System.Collections.Generic;
using JsonFx.Json; 
public class DMailBoxPopupPrefab : MonoBehaviour
{

    /// <summary>
    /// Stays null when the mail list was empty at creation, which is why OnDestroy and
    /// ReceiveAllBtnClick test it for null.
    /// </summary>
    List<DMailListItemPrefab> MailListItemPrefab;

    /// <summary>
    /// DMailListItemPrefab.SendMailReceive writes this before its request, and OnMailReceiveSuccess
    /// matches it against each row's nListItemIndex to find the row to remove.
    /// </summary>
    public int nReceiveItemIdx = 0;
    /// <summary>
    /// ReceiveAllBtnClick sets this and OnMailReceiveFail clears it; while it is true, each
    /// successful receive chains the next one.
    /// </summary>
    bool bIsReceiveAll = false;
    UIPanel MyPanel = null;

    public UnityEngine.Animation AllTouchAni = null;
    public UnityEngine.Animation ExitTouchAni = null;

    public GameObject ListItemParentGame = null;
    public UIGrid GridGame = null;
    public GameObject LoadingGame = null;


    public UIPanel ScrollPanel = null;
    public GameObject EmptyOffsetGame = null;
    /// <summary>
    /// Update polls this flag: setting it true repositions the grid once on the next frame, after
    /// which it is cleared.
    /// </summary>
    public bool bIsReposition = false;

	// Use this for initialization
	void Awake()
	{
        // The overlay stays up until CreateMailInfoPrefab runs 0.1 s later and hides it.
        LoadingGame.SetActive(true);
        Invoke("CreateMailInfoPrefab", 0.1f);
    }

    void Start()
    {
        MyPanel = GetComponent<UIPanel>();
    }
	
	// Update is called once per frame
	void Update () 
    { 
        // Keeps the scroll panel one depth above this popup's panel every frame, so the list stays
        // on top even if the popup's depth changes; MyPanel is set in Start, which Unity runs
        // before the first Update.
        ScrollPanel.depth = MyPanel.depth + 1;

        if (bIsReposition == true)
        {
            GridGame.Reposition();
            bIsReposition = false;
        }
	}

    void OnDestroy()
    {
        if (MailListItemPrefab != null)
        {
            for (int i = 0; i < MailListItemPrefab.Count; i++)
            {
                // Each remaining row is destroyed through HPrefabMng rather than being left to the
                // popup's own destruction.
                HSingleton<HPrefabMng>.I.DestroyPrefab(MailListItemPrefab[i].gameObject);
            }

            MailListItemPrefab.Clear();
            MailListItemPrefab = null;
        } 
    }


    void ExitBtnClick()
    {
        ExitTouchAni.Play("MButton_Click");

        // Only animates and requests a mail import; the popup is not destroyed here, and
        // DMailBtn.OnMailImportSuccess is what destroys an object named
        // DMailBoxPopupPrefab(Clone).
        HSingleton<HEtcMng>.I.UserRequest.SendMailImport(HSingleton<HMng>.I.UserTable.user.ToString());
    }

    void ReceiveAllBtnClick()
    {
        AllTouchAni.Play("MButton_Click");

        // With no rows, nothing is sent and only a debug message is logged.
        if (MailListItemPrefab != null && MailListItemPrefab.Count > 0)
        {
            // The first receive starts 0.1 s later on the last row; the flag is set in this same
            // call, well before that delay ends.
            Invoke("NextReceive", 0.1f);
            bIsReceiveAll = true;
        }
        else
        {
            Debug.Log("글쎄다? 데이터가 없는데?");
        }
    }

    void CreateMailInfoPrefab()
    {
        if (HSingleton<HMng>.I.MailInfoList.Count == 0)
        {
            EmptyOffsetGame.SetActive(true);
        }
        else
        {
            MailListItemPrefab = new List<DMailListItemPrefab>();

            int i = 0;

            bool bIsScrollColliderOn = false;
            // Scroll colliders are enabled only when there are more than five mails: 6 mails turn
            // them on, 5 leave them off.
            if (HSingleton<HMng>.I.MailInfoList.Count > 5)
                bIsScrollColliderOn = true;

            foreach(int PrefabNum in HSingleton<HMng>.I.MailInfoList.Keys)
            {
                // Each row gets a unique object name from the running counter:
                // DMailListItemPrefab0, DMailListItemPrefab1, and so on.
                GameObject MailListPrefab = HSingleton<HPrefabMng>.I.CreatePrefab(
                    ListItemParentGame, 
                    E_H_RESOURCELOAD.E_3_StageSelectScene, 
                    "DMailListItemPrefab",
                    0f,
                    "DMailListItemPrefab" + i,
                    string.Empty);
                
                DMailListItemPrefab MailListScript = MailListPrefab.GetComponent<DMailListItemPrefab>();
                // The back reference lets the row write nReceiveItemIdx and show LoadingGame when
                // it sends a receive.
                MailListScript.parentScript = this;
                MailListScript.SetItemInfo(HSingleton<HMng>.I.MailInfoList[PrefabNum]);
                MailListScript.SetCollider(bIsScrollColliderOn);

                MailListItemPrefab.Add(MailListScript);
                i++;
            }

            GridGame.Reposition();
        }

        LoadingGame.SetActive(false);
    }

    void OnMailReceiveSuccess()
    {
        // Only the first row with a matching index is removed; if no row matches, the list is left
        // unchanged.
        for (int i = 0; i < MailListItemPrefab.Count; i++)
        {
            if (MailListItemPrefab[i].nListItemIndex == nReceiveItemIdx)
            {
                HSingleton<HPrefabMng>.I.DestroyPrefab(MailListItemPrefab[i].gameObject);
                MailListItemPrefab.RemoveAt(i);
                break;
            }
        }



        // Grid repositioning waits 0.15 s, after the destroyed row is gone.
        if (bIsReceiveAll == true)
            Invoke("DelayGridReposition", 0.15f);

        if (bIsReceiveAll == true)
        {
            // At least one mail remains, so the chain continues after 0.1 s with the new last row.
            if (MailListItemPrefab.Count > 0)
            {
                Invoke("NextReceive", 0.1f);
            }
            else
            {
                if (MailListItemPrefab.Count == 0)
                {
                    EmptyOffsetGame.SetActive(true);
                }
                LoadingGame.SetActive(false);
            }
        }
        else
        {
            EmptyOffsetGame.SetActive(false);

            if (MailListItemPrefab.Count == 0)
            {
                EmptyOffsetGame.SetActive(true);
            }

            // Five or fewer rows fit without scrolling, so colliders are switched off and the
            // scroll view returns to its start position with clip offset (0, 25).
            if (MailListItemPrefab.Count <= 5)
            {
                for (int i = 0; i < MailListItemPrefab.Count; i++)
                {
                    MailListItemPrefab[i].SetCollider(false);
                }

                ScrollPanel.transform.localPosition = Vector3.zero;
                ScrollPanel.clipOffset = new Vector2(0, 25);
            } 

            Invoke("DelayGridReposition", 0.15f); 
            LoadingGame.SetActive(false);
        }

        // The log payload comes from HMng's LogMailInfo, which SendMailReceive set to the received
        // mail, serialized to a JSON object with JsonFx.
        Dictionary<string, string> request = new Dictionary<string, string>();
        request.Add("user", HSingleton<HMng>.I.UserTable.user.ToString());
        request.Add("id", HSingleton<HMng>.I.sFbId);
        request.Add("mailindex", HSingleton<HMng>.I.LogMailInfo.nMailIndex.ToString());
        request.Add("title", HSingleton<HMng>.I.LogMailInfo.sMailMsg);
        request.Add("itemnum", HSingleton<HMng>.I.LogMailInfo.nMailItemNum.ToString());

        HSingleton<HEtcMng>.I.LogRequest.SendLog(
            "5",
            "receive mail",
            HSingleton<HMng>.I.UserTable.user.ToString(),
            HSingleton<HMng>.I.sFbId,
            JsonFx.Json.JsonWriter.Serialize(request));
    }
    void OnMailReceiveFail()
    {
        // Clearing the flag stops a receive-all chain at the failed mail; the rows still in the
        // list stay.
        bIsReceiveAll = false;
        LoadingGame.SetActive(false);

        Dictionary<string, string> request = new Dictionary<string, string>();
        request.Add("user", HSingleton<HMng>.I.UserTable.user.ToString());
        request.Add("id", HSingleton<HMng>.I.sFbId);
        request.Add("mailindex", HSingleton<HMng>.I.LogMailInfo.nMailIndex.ToString());
        request.Add("title", HSingleton<HMng>.I.LogMailInfo.sMailMsg);
        request.Add("itemnum", HSingleton<HMng>.I.LogMailInfo.nMailItemNum.ToString());

        HSingleton<HEtcMng>.I.LogRequest.SendLog(
            "4",
            "receive mail",
            HSingleton<HMng>.I.UserTable.user.ToString(),
            HSingleton<HMng>.I.sFbId,
            JsonFx.Json.JsonWriter.Serialize(request));
    }

    void NextReceive()
    { 
        // Always sends the last row, so a receive-all run works from the end of the list back to
        // its start.
        MailListItemPrefab[MailListItemPrefab.Count - 1].SendMailReceive();
    }

    void DelayGridReposition()
    {
        GridGame.Reposition(); 
    }


}
