/*
 * Builds and shows the friend and world ranking lists. Start refreshes the scores of the local
 * player and friends from the user table, and in friend mode sizes already_get to the installed
 * friend count. RankingSystem gives each player a unique rank, then calls InputInformationInBox,
 * which writes each ranked player into the scene row named by a prefix plus the row number.
 * SendingLifeReset sets each friend row's heart button from the send time saved in PlayerPrefs.
 * Picture_setting loads pictures only for rows near the scroll position, and already_get lets each
 * row start one download.
 */
using System;
using System.Linq;
using System.Text;

using UnityEngine;


public enum WHICH_RANKING
{
	E_NULL			= -1,
	E_1_Friend,
	E_2_World,
	
	E_MAX,
}

public class YRankingMng : HSingleton<YRankingMng>
{
	public bool inviting_screen_open = false;
	public WHICH_RANKING RankingState = WHICH_RANKING.E_1_Friend;
	/// <summary>
	/// Number of rows to fill: lowered to the installed friend count in friend mode, set to 100 for
	/// the world list.
	/// </summary>
	public int MAX_NUMBER = 100;
	/// <summary>
	/// One flag per friend row, set once its picture download has started; Start allocates it only
	/// in friend mode.
	/// </summary>
	public bool[] already_get = null;
	
	/// <summary>
	/// When false, InputInformationInBox hides the unused rows above MAX_NUMBER before filling the
	/// rest.
	/// </summary>
	public bool FirstTime;
	
	/// <summary>
	/// Hours and minutes left on a heart cooldown, written by SendingLifeReset as scratch values.
	/// </summary>
	private int nTempTime;
	private int nTempMin;
	protected YRankingMng()
	{
	}

	void Start()
	{
		// Own score is the sum of the three achievement counts; nScore2 holds the stage number
		// shown in the second column.
		HSingleton<YLoginMng>.I.MyInfo.nScore = HSingleton<HMng>.I.UserTable.AchieveData.object_ +
												HSingleton<HMng>.I.UserTable.AchieveData.mission +
												HSingleton<HMng>.I.UserTable.AchieveData.goldstage;
						
		HSingleton<YLoginMng>.I.MyInfo.nScore2 = HSingleton<HMng>.I.MyWorldRankingInfo.nStage;
		
		
		//친구의 점수도 갱신 
		for(int i=0; i<HSingleton<YLoginMng>.I.MyFriendsInfo.Length;i++)
		{
			// Friends are matched by id against the server friend data; if an id appears twice,
			// the later entry wins.
			for(int j=0;j<HSingleton<HMng>.I.UserTable.FriendData.Count;j++)
			{
				if(HSingleton<YLoginMng>.I.MyFriendsInfo[i].sId ==
					HSingleton<HMng>.I.UserTable.FriendData[j].friendfbid )
				{
					HSingleton<YLoginMng>.I.MyFriendsInfo[i].nScore = 
					HSingleton<HMng>.I.UserTable.FriendData[j].goldstage + 
					HSingleton<HMng>.I.UserTable.FriendData[j].mission + 
					HSingleton<HMng>.I.UserTable.FriendData[j].object_;
					
					HSingleton<YLoginMng>.I.MyFriendsInfo[i].nScore2 =
					HSingleton<HMng>.I.UserTable.FriendData[j].stage;
				}
			}
		}
		
		
		switch(RankingState)
		{
		case WHICH_RANKING.E_1_Friend:		//친구 랭킹 N*
			// MAX_NUMBER only shrinks here: with 7 installed friends it becomes 7, with 150 it
			// stays 100.
			if(MAX_NUMBER > HSingleton<YLoginMng>.I.nInstalledFriendsCount)
			{
				MAX_NUMBER = HSingleton<YLoginMng>.I.nInstalledFriendsCount;
			}
			already_get = new bool[MAX_NUMBER];
			for (int i = 0; i < MAX_NUMBER; i++)
	 		{
				already_get[i] = false;
			}
			break;
		case WHICH_RANKING.E_2_World:		//월드 랭킹 N*
			// World mode always shows up to 100 rows and leaves already_get unchanged.
			MAX_NUMBER = 100;
		
			break;
		}
	}

	public void RankingSystem()
	{
		// Rank is 1, plus one for each player with a higher score, plus one for each
		// earlier-listed player with an equal score. Ties therefore keep list order and ranks run
		// 1..N with no repeats: scores 50, 80, 50 get ranks 2, 1, 3.
		int ranking = 1;
		for(int i = 0; i < HSingleton<YLoginMng>.I.EveryPlayerInfoList.Count; i++)
		{
			for(int j = 0; j < HSingleton<YLoginMng>.I.EveryPlayerInfoList.Count; j++)
			{
				if(HSingleton<YLoginMng>.I.EveryPlayerInfoList[i].nScore < HSingleton<YLoginMng>.I.EveryPlayerInfoList[j].nScore)	//비교했을때 더 큰숫자가 있으면
				{
					ranking++;
				}
				else if(HSingleton<YLoginMng>.I.EveryPlayerInfoList[i].nScore == HSingleton<YLoginMng>.I.EveryPlayerInfoList[j].nScore)
				{
					if(i > j)
						ranking++;
				}
			}
			HSingleton<YLoginMng>.I.EveryPlayerInfoList[i].nRanking = ranking;
			ranking = 1;
		}
		
		// Rows are filled only after every rank is set, because InputInformationInBox looks
		// players up by rank.
		InputInformationInBox();
		HSingleton<HPrefabMng>.I.CreatePopupPrefab("BottomBar", E_H_RESOURCELOAD.E_3_StageSelectScene, "YOnlyMyInfoPrefab", "MyRankingBox");
	}

	public void InputInformationInBox()
	{
		switch(RankingState)
		{
		case WHICH_RANKING.E_1_Friend:
			if(FirstTime == false)
			{
				// Hides rows MAX_NUMBER+1 to 100; with 7 friends that is rows 8 to 100.
				// GameObject.Find only returns active objects, so these rows must still be active
				// when this runs.
				for(int i = MAX_NUMBER+1; i <= 100; i++)
				{
					GameObject.Find("YRankingInfoPrefabs"+i).SetActive(false);
				}
			}
			
			// For each row number, scans the list for the player whose nRanking equals it; since
			// ranks are unique, each row gets at most one player.
			for(int i = 1; i <= MAX_NUMBER; i++)
			{
				for(int j = 0; j < HSingleton<YLoginMng>.I.EveryPlayerInfoList.Count; j++)
				{
					if(HSingleton<YLoginMng>.I.EveryPlayerInfoList[j].nRanking == i)
					{
						GameObject.Find("YRankingInfoPrefabs"+i).GetComponent<YRankingBoxInfo>().NameLabel.text = HSingleton<YLoginMng>.I.EveryPlayerInfoList[j].sName.ToString();
						GameObject.Find("YRankingInfoPrefabs"+i).GetComponent<YRankingBoxInfo>().ScoreLabel.text = HSingleton<YLoginMng>.I.EveryPlayerInfoList[j].nScore.ToString();
						GameObject.Find("YRankingInfoPrefabs"+i).GetComponent<YRankingBoxInfo>().MissionLabel.text = HSingleton<YLoginMng>.I.EveryPlayerInfoList[j].nScore2.ToString();	
						GameObject.Find("YRankingInfoPrefabs"+i).GetComponent<YRankingBoxInfo>().GradeLabel.text = " ";
						// Keeps the player's list index so the row can look the player up later
						// when sending a heart or being destroyed.
						GameObject.Find("YRankingInfoPrefabs"+i).GetComponent<YRankingBoxInfo>().nNum = j;
						SendingLifeReset(j,i);
						// Rows 1 to 3 get a medal sprite; lower rows clear the medal and show the
						// rank number in the grade label instead.
						switch(i)
						{
							case 1:
								GameObject.Find("YRankingInfoPrefabs"+i).GetComponent<YRankingBoxInfo>().MedalSprite.spriteName = "RPNo1Sprite";
								break;
							case 2:
								GameObject.Find("YRankingInfoPrefabs"+i).GetComponent<YRankingBoxInfo>().MedalSprite.spriteName = "RPNo2Sprite";
								break;
							case 3:
								GameObject.Find("YRankingInfoPrefabs"+i).GetComponent<YRankingBoxInfo>().MedalSprite.spriteName = "RPNo3Sprite";
								break;
							default:
								GameObject.Find("YRankingInfoPrefabs"+i).GetComponent<YRankingBoxInfo>().MedalSprite.spriteName = "  ";
								GameObject.Find("YRankingInfoPrefabs"+i).GetComponent<YRankingBoxInfo>().GradeLabel.text = HSingleton<YLoginMng>.I.EveryPlayerInfoList[j].nRanking.ToString();
								break;
						}
					}
				}
				
			}
			break;
			
			
		case WHICH_RANKING.E_2_World:
			bool bRankRowTaken = false;
			
			int nNextRow = 1;
			// Server ranks can repeat. Each extra player with the same nRank moves down to the
			// next row, and the next rank starts at the row after the rows used. Ranks 1,1,2 fill rows 1,2,3.
			for(int nRank = 1; nRank <= MAX_NUMBER; nRank++)
			{
				bRankRowTaken = false;
				
			
				int nRow = nNextRow;

				Debug.Log("월드랭킹 수 : " + HSingleton<HMng>.I.WorldRankingInfoList.Count);
				for(int i = 0; i <  HSingleton<HMng>.I.WorldRankingInfoList.Count; i++)
				{
					if( HSingleton<HMng>.I.WorldRankingInfoList[i].nRank == nRank)
					{
						if(bRankRowTaken)
						{
							nRow = nRow + 1;
						}
						
						int nScore = 0;
						Debug.Log("랭킹 사람: " + HSingleton<HMng>.I.WorldRankingInfoList[i].sName);
			
						// The score shown is gold stage plus mission plus object, the same sum
						// used for friend scores.
						nScore = HSingleton<HMng>.I.WorldRankingInfoList[i].nGoldStage +
									HSingleton<HMng>.I.WorldRankingInfoList[i].nMission +
									HSingleton<HMng>.I.WorldRankingInfoList[i].nObject;
						
						GameObject.Find("YWorldRankingInfoPrefabs"+nRow).GetComponent<YWorldRankingBoxInfo>().NameLabel.text = HSingleton<HMng>.I.WorldRankingInfoList[i].sName.ToString();
						GameObject.Find("YWorldRankingInfoPrefabs"+nRow).GetComponent<YWorldRankingBoxInfo>().ScoreLabel.text = nScore.ToString();
						GameObject.Find("YWorldRankingInfoPrefabs"+nRow).GetComponent<YWorldRankingBoxInfo>().StageLabel.text = HSingleton<HMng>.I.WorldRankingInfoList[i].nStage.ToString();;	
						GameObject.Find("YWorldRankingInfoPrefabs"+nRow).GetComponent<YWorldRankingBoxInfo>().GradeLabel.text = " ";
						// The character code string is converted to an integer and taken modulo
						// 100 to index the sprite name table; for example, 205 selects entry 5.
						GameObject.Find("YWorldRankingInfoPrefabs"+nRow).GetComponent<YWorldRankingBoxInfo>().CharacterSprite.spriteName = DValueTableMng.I.sCharacterInfoArray[Convert.ToInt32(HSingleton<HMng>.I.WorldRankingInfoList[i].sCharacter)%100];
						
						// The medal follows the row, not the server rank. With ranks 1, 1, 2 the
						// second rank-1 player gets the row-2 medal, while rows past 3 still show
						// the server rank as text.
						switch(nRow)
						{
							case 1:
								GameObject.Find("YWorldRankingInfoPrefabs"+nRow).GetComponent<YWorldRankingBoxInfo>().MedalSprite.spriteName = "RPNo1Sprite";
								break;
							case 2:
								GameObject.Find("YWorldRankingInfoPrefabs"+nRow).GetComponent<YWorldRankingBoxInfo>().MedalSprite.spriteName = "RPNo2Sprite";
								break;
							case 3:
								GameObject.Find("YWorldRankingInfoPrefabs"+nRow).GetComponent<YWorldRankingBoxInfo>().MedalSprite.spriteName = "RPNo3Sprite";
								break;
							default:
								GameObject.Find("YWorldRankingInfoPrefabs"+nRow).GetComponent<YWorldRankingBoxInfo>().MedalSprite.spriteName = "  ";
								GameObject.Find("YWorldRankingInfoPrefabs"+nRow).GetComponent<YWorldRankingBoxInfo>().GradeLabel.text = HSingleton<HMng>.I.WorldRankingInfoList[i].nRank.ToString();
								break;
						}
						
						bRankRowTaken = true;
						
					}
				}
				// The next rank then continues at the row after the last one filled.
				if(bRankRowTaken)
					nNextRow = nRow + 1;
			}
			break;
		}
	}

	public void Picture_setting()
	{
		// Row range comes from the scroll panel's y offset: at y = 120 rows 3 through 11 are
		// checked, and the end is capped at 100.
		int start_number = (int)(GameObject.Find("ScrollViewPanel").transform.localPosition.y/60) + 1;
		int last_number = (int)((GameObject.Find("ScrollViewPanel").transform.localPosition.y + 240)/60) + 5; // 현재 보고있는것 +총 높이에서 들어갈 값을 몇개나 볼 수 있는가
		if(last_number > 100)
		{
			last_number = 100;
		}
		
		for(int i=start_number;i<= last_number;i++)
		{
			for(int j=0; j <HSingleton<YLoginMng>.I.nInstalledFriendsCount; j++)
			{
				// A download starts only for a row whose player is found and whose flag is still
				// false; the flag is set first so later scroll calls skip that row.
				if(HSingleton<YLoginMng>.I.EveryPlayerInfoList[j].nRanking == i && already_get[i-1] == false)
				{
					already_get[i-1] = true;
					StartCoroutine(GameObject.Find("YRankingInfoPrefabs"+i).GetComponent<YRankingBoxInfo>().Pic(j));
				}
			}
		}
	}
	
	public void SendingLifeReset(int nNum, int order)
	{
		// PlayerPrefs holds, under the friend's name, the time SendLife last sent a heart;
		// GetString returns an empty string when the key is missing.
		string sName = HSingleton<YLoginMng>.I.EveryPlayerInfoList[nNum].sName;
		
		if(PlayerPrefs.GetString(sName) == string.Empty)
		{
			//친구들 하트 보내기 버튼 활성화
			GameObject.Find("YRankingInfoPrefabs"+order).GetComponent<YRankingBoxInfo>().Time.text = " ";
			GameObject.Find("YRankingInfoPrefabs"+order).GetComponent<YRankingBoxInfo>().LifeSprite.spriteName = "RPHeartBTN";
			GameObject.Find("YRankingInfoPrefabs"+order).GetComponent<YRankingBoxInfo>().LifeObject.enabled = true;
			
			// The player's own row never shows the heart button.
			if(HSingleton<YLoginMng>.I.EveryPlayerInfoList[nNum].sId == HSingleton<YLoginMng>.I.MyInfo.sId)
			{
				GameObject.Find("YRankingInfoPrefabs"+order).GetComponent<YRankingBoxInfo>().Time.text = " ";
				GameObject.Find("YRankingInfoPrefabs"+order).GetComponent<YRankingBoxInfo>().LifeSprite.spriteName = " ";
				GameObject.Find("YRankingInfoPrefabs"+order).GetComponent<YRankingBoxInfo>().LifeObject.enabled = false;
			}
		}
		else
		{
			// The saved text is parsed back with Convert.ToDateTime, matching the format
			// DateTime.Now.ToString wrote in the current culture.
			HSingleton<YLoginMng>.I.EveryPlayerInfoList[nNum].ResetTimeofSendingLife = PlayerPrefs.GetString(sName);
			
			
			
			Debug.Log("이름 " + sName + " ." + PlayerPrefs.GetString(sName));
			DateTime nowTime = System.DateTime.Now;
			DateTime reTime = Convert.ToDateTime(HSingleton<YLoginMng>.I.EveryPlayerInfoList[nNum].ResetTimeofSendingLife); 
			// The cooldown is 1200 minutes. A heart sent 75 minutes ago leaves 1125 minutes, shown
			// as 18 : 45; with 1085 left, the padded separator gives 18 : 05.
			int nTemp = (int)(nowTime - reTime).TotalMinutes;
			int nMinutesLeft = (1200 - nTemp);
			nTempTime = nMinutesLeft / 60;
			nTempMin = nMinutesLeft % 60; //총 분 - 시간

			// Once 1200 or more minutes have passed, the button is enabled again; the saved time
			// stays in PlayerPrefs.
			if(nTemp >= 1200)
			{
				
				GameObject.Find("YRankingInfoPrefabs"+order).GetComponent<YRankingBoxInfo>().Time.text = " ";
				GameObject.Find("YRankingInfoPrefabs"+order).GetComponent<YRankingBoxInfo>().LifeSprite.spriteName = "RPHeartBTN";
				GameObject.Find("YRankingInfoPrefabs"+order).GetComponent<YRankingBoxInfo>().LifeObject.enabled = true;
			}
			else
			{
				string sTimeSeparator = " : ";
								
				if(nTempMin < 10)
					sTimeSeparator = " : 0";
					
				//남은 시간	
				GameObject.Find("YRankingInfoPrefabs"+order).GetComponent<YRankingBoxInfo>().Time.text = nTempTime + sTimeSeparator + nTempMin;
				
				GameObject.Find("YRankingInfoPrefabs"+order).GetComponent<YRankingBoxInfo>().LifeSprite.spriteName = "RPHeartBackSprite";
				GameObject.Find("YRankingInfoPrefabs"+order).GetComponent<YRankingBoxInfo>().LifeObject.enabled = false;
			}
			
			//이름이 자기 자신은 false;
			if(HSingleton<YLoginMng>.I.EveryPlayerInfoList[nNum].sId == HSingleton<YLoginMng>.I.MyInfo.sId)
			{
				GameObject.Find("YRankingInfoPrefabs"+order).GetComponent<YRankingBoxInfo>().Time.text = " ";
				GameObject.Find("YRankingInfoPrefabs"+order).GetComponent<YRankingBoxInfo>().LifeSprite.spriteName = " ";
				GameObject.Find("YRankingInfoPrefabs"+order).GetComponent<YRankingBoxInfo>().LifeObject.enabled = false;
			} 
		}
	}
}
