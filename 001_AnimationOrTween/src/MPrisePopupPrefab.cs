/*
 * Ranking popup with friend and world tabs. Start fills the gold medal, diamond and object labels
 * and their sum from AchieveData and runs YRankingMng's setup and picture loading, and Update
 * reloads pictures on touches while the friend tab is shown. The tab handlers set YRankingMng's
 * MAX_NUMBER, RankingState and FirstTime before InputInformationInBox refills the boxes, and
 * OnDestroy returns the manager to the friend tab.
 */
using UnityEngine;

public class MPrisePopupPrefab : MonoBehaviour
{
    public UILabel pGoldMedal_Label = null;
    public UILabel pDiamond_Label = null;
    public UILabel pObject_Label = null; 

    public GameObject FriendRankingScreen = null;
    public GameObject WorldRankingScreen = null;
    public GameObject FriendRankingButton = null;
    public GameObject WorldRankingButton = null;
    public UISprite FriendTap = null;
    public UISprite WorldTap = null;

    public UILabel TotalScore = null;

	// Use this for initialization
	void Start ()
    {
        HSingleton<YRankingMng>.I.RankingSystem();        
        
        pGoldMedal_Label.text = HSingleton<HMng>.I.UserTable.AchieveData.goldstage.ToString();
        pDiamond_Label.text = HSingleton<HMng>.I.UserTable.AchieveData.mission.ToString();
        pObject_Label.text = HSingleton<HMng>.I.UserTable.AchieveData.object_.ToString();

        // The total is the plain sum of the three counts: 3 + 5 + 2 gives 10.
        TotalScore.text = (HSingleton<HMng>.I.UserTable.AchieveData.object_
            + HSingleton<HMng>.I.UserTable.AchieveData.mission
            + HSingleton<HMng>.I.UserTable.AchieveData.goldstage).ToString();

        // This component is looked up on the object named SceneMng on each call, not through the
        // HSingleton used above.
        GameObject.Find("SceneMng").GetComponent<YRankingMng>().Picture_setting();
	}

    void Update()
    {

        switch (HSingleton<YRankingMng>.I.RankingState)
        {
            case WHICH_RANKING.E_1_Friend :
                {
                    if ((HSingleton<YRankingMng>.I.inviting_screen_open) == false)
                    {
                        // With the friend tab shown and no invite screen open, every touch that
                        // ends this frame calls Picture_setting, so two touches ending together
                        // call it twice.
                        int nTouchCount = Input.touchCount;
                        if (nTouchCount == 0)
                            return;
                        for (int i = 0; i < nTouchCount; i++)
                        {
                            Touch t = Input.GetTouch(i);
                            if (t.phase == TouchPhase.Ended)
                            { 
                                GameObject.Find("SceneMng").GetComponent<YRankingMng>().Picture_setting();
                            }
                        }
                    } 
                    break;
                }
            case WHICH_RANKING.E_2_World :
                {
                    break;
                }        
        } 
    }

	void OnDestroy()
    {
        // Caps MAX_NUMBER at the installed friend count, so 100 drops to 12 with 12 friends; a
        // lower value is kept.
        if (HSingleton<YRankingMng>.I.MAX_NUMBER > HSingleton<YLoginMng>.I.nInstalledFriendsCount)
        {
            HSingleton<YRankingMng>.I.MAX_NUMBER = HSingleton<YLoginMng>.I.nInstalledFriendsCount;
        }
        
        // Resets the manager so the next popup starts on the friend tab with FirstTime false.
        HSingleton<YRankingMng>.I.FirstTime = false;
        HSingleton<YRankingMng>.I.RankingState = WHICH_RANKING.E_1_Friend;
		// Forces a garbage collection and unloads assets no longer referenced once the popup is
		// destroyed.
		System.GC.Collect();
		Resources.UnloadUnusedAssets();
    }
	
    void DestroyPrefab()
    {
        // bActive is set on HMenuSceneMng before the popup is destroyed.
        HSingletonScene<HMenuSceneMng>.I.bActive = true;
        HSingleton<HPrefabMng>.I.DestroyPrefab(this.transform.name);
    }

    void MoveWeb()
    {
        Debug.Log("FacebookShareButton");
    }

    void FriendRanking()
    {
        FriendRankingButton.animation.Play();
        // The rank label is on the object named MyRankingBox(Clone), which must exist when the tab
        // is pressed.
        GameObject.Find("MyRankingBox(Clone)").GetComponent<YOnlyMyInfoPrefab>().GradeLabel.text = HSingleton<YLoginMng>.I.MyInfo.nRanking.ToString();
        // Switching back from the world tab, where MAX_NUMBER is 100, lowers it again to the
        // friend count.
        if (HSingleton<YRankingMng>.I.MAX_NUMBER > HSingleton<YLoginMng>.I.nInstalledFriendsCount)
        {
            HSingleton<YRankingMng>.I.MAX_NUMBER = HSingleton<YLoginMng>.I.nInstalledFriendsCount;
        }

        HSingleton<YRankingMng>.I.RankingState = WHICH_RANKING.E_1_Friend;
        FriendRankingScreen.SetActive(true);
        WorldRankingScreen.SetActive(false);
        HSingleton<YRankingMng>.I.FirstTime = true;
        FriendTap.spriteName = "RPFriends2BTN";
        WorldTap.spriteName = "RPWorld1BTN";
        // Called last so it sees the new state, limit and FirstTime.
        HSingleton<YRankingMng>.I.InputInformationInBox();
    }
    void WorldRanking()
    {
        WorldRankingButton.animation.Play();
        GameObject.Find("MyRankingBox(Clone)").GetComponent<YOnlyMyInfoPrefab>().GradeLabel.text = HSingleton<HMng>.I.MyWorldRankingInfo.nRank.ToString();
        // The world list is fixed at 100 entries whatever the friend count.
        HSingleton<YRankingMng>.I.MAX_NUMBER = 100;
        HSingleton<YRankingMng>.I.RankingState = WHICH_RANKING.E_2_World;
        FriendRankingScreen.SetActive(false);
        WorldRankingScreen.SetActive(true);
        FriendTap.spriteName = "RPFriends1BTN";
        WorldTap.spriteName = "RPWorld2BTN";
        HSingleton<YRankingMng>.I.InputInformationInBox();
    }
}
