/*
 * Loads the player's saved progress into the in-memory user table and keeps the heart count in
 * step with real time. SendUserInfo rebuilds the whole table, skill unlocks, owned characters and
 * per-stage records from preferences, and SendHeartInfo repeats only its heart part on the
 * existing table. Both catch up on refills missed while away by subtracting the time since the
 * saved stamp from the saved countdown. SendHeartUpdate adds one heart, and each of these three
 * heart methods ends unlimited hearts 7 days after their start.
 */
using UnityEngine;
using System;
using JsonFx.Json;
using System.Globalization;
using System.Security.Cryptography;
using TowerCommon;

public class DUserRequest : MonoBehaviour
{
	public string url_Path = string.Empty;	

	public void SendUserInfo()
	{
		// A new PTypes_User replaces the old table, so any field not loaded below starts at its
		// default.
		HSingleton< HMng >.I.UserTable = new PTypes_User();

		HSingleton< HMng >.I.UserTable.character = HSingleton< DSharePrefMng >.I.GetIntData( "character" );

		HSingleton< HMng >.I.UserTable.gem = HSingleton< DSharePrefMng >.I.GetIntData( "gem" );

		HSingleton< HMng >.I.UserTable.heart = HSingleton< DSharePrefMng >.I.GetIntData( "heart" );
		HSingleton< HMng >.I.UserTable.hearttime = HSingleton< DSharePrefMng >.I.GetIntData( "hearttime" );

		HSingleton< HMng >.I.fStarCoolTime = Time.time;
		// Refill catch-up runs only without unlimited hearts. With them on, heart and hearttime
		// stay as saved.
		HSingleton< HMng >.I.UserTable.heartinfinite = HSingleton< DSharePrefMng >.I.GetStringData( "heartinfinite" ) == "1"? true : false;
		if(HSingleton< HMng >.I.UserTable.heartinfinite == false)
		{
			HSingleton< DSharePrefMng >.I.SaveData( "heartinfinitetime", "0" );
			
			// Below 5 hearts a countdown is pending, and at 5 or more nothing is refilled.
			if(HSingleton< HMng >.I.UserTable.heart < 5)
			{
				// Time away is measured from the hearttimetemp stamp. SendGameResultFail,
				// SendHeartBuy and SendHeartUpdate save that stamp whenever they leave fewer than
				// 5 hearts, so it is a parsable date here.
				TimeSpan heartinfiniteday = DateTime.Now.Subtract(DateTime.Parse( HSingleton< DSharePrefMng >.I.GetStringData( "hearttimetemp" ) ));
				// A countdown used up while away gives a full 5 hearts. With 600 s left and 700 s
				// away the result is -100, so heart becomes 5 and the timer 0.
				if(HSingleton< HMng >.I.UserTable.hearttime - heartinfiniteday.TotalSeconds <= 0)
				{
					HSingleton< HMng >.I.UserTable.heart = 5;
					HSingleton< HMng >.I.UserTable.hearttime = 0;
					HSingleton< DSharePrefMng >.I.SaveData( "heart", 5+"" );
					HSingleton< DSharePrefMng >.I.SaveData( "hearttime", "0" );
				}
				else
				{
					// Otherwise the elapsed whole seconds are taken off and the stamp is moved to
					// now, so the next check counts only time after this one. With 600 s left and
					// 200 s away, 400 s remain.
					HSingleton< HMng >.I.UserTable.hearttime = HSingleton< HMng >.I.UserTable.hearttime - (long)heartinfiniteday.TotalSeconds;
					HSingleton< DSharePrefMng >.I.SaveData( "hearttime", HSingleton< HMng >.I.UserTable.hearttime.ToString() );
					HSingleton< DSharePrefMng >.I.SaveData( "hearttimetemp", DateTime.Now.ToString() );
					
					// Picks the count i with HeartTime[i] >= hearttime > HeartTime[i+1], which relies
					// on HeartTime descending. With {2400, 1500, 900, 480, 180, 0} and 459 s left,
					// heart becomes 3.
					for(int i = 0; i < 5; i++)
					{
						if(HSingleton< HMng >.I.HeartTime[i+1] < HSingleton< HMng >.I.UserTable.hearttime)
						{
							HSingleton< HMng >.I.UserTable.heart = i;
							HSingleton< DSharePrefMng >.I.SaveData( "heart", i+"" );
							break;
						}
					}
				}
			}
		}
		
		// Unlimited hearts expire 7 or more whole days after the saved yyyyMMddHHmmss start. A
		// value of "0" means no start time is held and skips the check.
		if(HSingleton< DSharePrefMng >.I.GetStringData( "heartinfinitetime" ) != "0")
		{
			HSingleton< HMng >.I.UserTable.heartinfinitetime = DateTime.ParseExact(HSingleton< DSharePrefMng >.I.GetStringData( "heartinfinitetime" ) , "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
			TimeSpan days = DateTime.Now.Subtract(HSingleton< HMng >.I.UserTable.heartinfinitetime);
			if(days.Days >= 7)
			{
				HSingleton< HMng >.I.UserTable.heartinfinite = false;
				HSingleton< DSharePrefMng >.I.SaveData( "heartinfinite", "0" );
			}
		}
			
		// The highest stage must be loaded before the skill unlock loop and the stage record loop,
		// which both read it.
		HSingleton< HMng >.I.UserTable.stage = HSingleton< DSharePrefMng >.I.GetIntData( "stage" );
		// Unlock stages sit every second entry from E_D_SKILL1_UNLOCK_STAGE, between the prices. A
		// skill unlocks once the saved highest stage reaches its value. Flags are cleared first, so
		// a lower saved stage relocks them.
		for(int i = 0; i < HSingleton< HMng >.I.bSkillUnlock.Length; i++)
		{
			HSingleton< HMng >.I.bSkillUnlock[i] = false;
			if(HSingleton< DValueTableMng >.I.GetStageInfo(E_D_STAGE_INFO.E_D_SKILL1_UNLOCK_STAGE + i * 2) <= HSingleton< HMng >.I.UserTable.stage)
			{
				HSingleton< HMng >.I.bSkillUnlock[i] = true;
			}
		}

		// Character ownership is read for indices 0 to 3, matching the havecharacter keys written
		// by a reset.
		for(int i = 0; i < 4; i++)
		{
			HSingleton< HMng >.I.bHaveChar[i] = HSingleton< DSharePrefMng >.I.GetStringData( "havecharacter"+i ) == "1"? true : false;
		}
		
		HSingleton< HMng >.I.UserTable.AchieveData.goldstage = HSingleton< DSharePrefMng >.I.GetIntData( "goldstage" );
		HSingleton< HMng >.I.UserTable.AchieveData.mission = HSingleton< DSharePrefMng >.I.GetIntData( "mission" );
		HSingleton< HMng >.I.UserTable.AchieveData.object_ = HSingleton< DSharePrefMng >.I.GetIntData( "object" );
		HSingleton< HMng >.I.UserTable.AchieveData.totalstage = HSingleton< DSharePrefMng >.I.GetIntData( "totalstage" );
		HSingleton< HMng >.I.UserTable.AchieveData.gold = HSingleton< DSharePrefMng >.I.GetIntData( "gold" );
		HSingleton< HMng >.I.UserTable.AchieveData.monsterkill = HSingleton< DSharePrefMng >.I.GetIntData( "monsterkill" );
		HSingleton< HMng >.I.UserTable.AchieveData.objectdestroy = HSingleton< DSharePrefMng >.I.GetIntData( "objectdestroy" );
		HSingleton< HMng >.I.UserTable.AchieveData.stagelock30 = HSingleton< DSharePrefMng >.I.GetIntData( "stagelock30" );
		HSingleton< HMng >.I.UserTable.AchieveData.stagelock50 = HSingleton< DSharePrefMng >.I.GetIntData( "stagelock50" );
		HSingleton< HMng >.I.UserTable.AchieveData.stagelock65 = HSingleton< DSharePrefMng >.I.GetIntData( "stagelock65" );
		HSingleton< HMng >.I.UserTable.AchieveData.stagelock80 = HSingleton< DSharePrefMng >.I.GetIntData( "stagelock80" );
		
		// Saved slot keys run from slot1 to slot5 for SkillSlot indices 0 to 4.
		HSingleton< HMng >.I.UserTable.SkillSlot[0] = HSingleton< DSharePrefMng >.I.GetIntData( "slot1" );
		HSingleton< HMng >.I.UserTable.SkillSlot[1] = HSingleton< DSharePrefMng >.I.GetIntData( "slot2" );
		HSingleton< HMng >.I.UserTable.SkillSlot[2] = HSingleton< DSharePrefMng >.I.GetIntData( "slot3" );
		HSingleton< HMng >.I.UserTable.SkillSlot[3] = HSingleton< DSharePrefMng >.I.GetIntData( "slot4" );
		HSingleton< HMng >.I.UserTable.SkillSlot[4] = HSingleton< DSharePrefMng >.I.GetIntData( "slot5" );
		
		// Stage records are rebuilt from the per-stage keys for stages 1 up to the highest stage.
		// Clearing first lets Add run without a duplicate key when this method is called again.
		HSingleton< HMng >.I.StageDataDic.Clear();
		for(int i = 1; i <= HSingleton< HMng >.I.UserTable.stage; i++)
		{
			PStage stagetemp = new PStage();
			stagetemp.rank = HSingleton< DSharePrefMng >.I.GetIntData( "rank"+i );
			stagetemp.mission1 = HSingleton< DSharePrefMng >.I.GetIntData( "mission1"+i );
			stagetemp.mission2 = HSingleton< DSharePrefMng >.I.GetIntData( "mission2"+i );
			stagetemp.mission3 = HSingleton< DSharePrefMng >.I.GetIntData( "mission3"+i );
			stagetemp.objectdestroy = HSingleton< DSharePrefMng >.I.GetIntData( "objectdestroy"+i );
			
			HSingleton< HMng >.I.StageDataDic.Add(i, stagetemp);
		}
	}

	public void SendHeartUpdate()
	{
		// Adds one heart. With unlimited hearts on, the new count is kept in memory only, since
		// the saves below run only when they are off.
		HSingleton< HMng >.I.UserTable.heart ++;
		HSingleton< HMng >.I.fStarCoolTime = Time.time;
		
		HSingleton< HMng >.I.UserTable.heartinfinite = HSingleton< DSharePrefMng >.I.GetStringData( "heartinfinite" ) == "1"? true : false;
		if(HSingleton< HMng >.I.UserTable.heartinfinite == false)
		{
			// The saved count is capped at 5 and the timer cleared. Below 5 the next countdown
			// starts from HeartTime at the new count and is stamped with the current time.
			if(HSingleton< HMng >.I.UserTable.heart >= 5)
			{
				HSingleton< DSharePrefMng >.I.SaveData( "heart", "5" );
				HSingleton< DSharePrefMng >.I.SaveData( "hearttime", "0" );
			}
			else
			{
				HSingleton< DSharePrefMng >.I.SaveData( "heart", HSingleton< HMng >.I.UserTable.heart.ToString() );

				HSingleton< HMng >.I.fStarCoolTime = Time.time;
				HSingleton< HMng >.I.UserTable.hearttime = HSingleton< HMng >.I.HeartTime[HSingleton< HMng >.I.UserTable.heart];
				HSingleton< DSharePrefMng >.I.SaveData( "hearttime", HSingleton< HMng >.I.HeartTime[HSingleton< HMng >.I.UserTable.heart].ToString() );
				HSingleton< DSharePrefMng >.I.SaveData( "hearttimetemp", DateTime.Now.ToString() );
			}
			// Without unlimited hearts the start time is reset to "0", so the expiry check below
			// does nothing.
			HSingleton< DSharePrefMng >.I.SaveData( "heartinfinitetime", "0" );
		}
		
		if(HSingleton< DSharePrefMng >.I.GetStringData( "heartinfinitetime" ) != "0")
		{
			HSingleton< HMng >.I.UserTable.heartinfinitetime = DateTime.ParseExact(HSingleton< DSharePrefMng >.I.GetStringData( "heartinfinitetime" ) , "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
			TimeSpan days = DateTime.Now.Subtract(HSingleton< HMng >.I.UserTable.heartinfinitetime);
			if(days.Days >= 7)
			{
				HSingleton< HMng >.I.UserTable.heartinfinite = false;
				HSingleton< DSharePrefMng >.I.SaveData( "heartinfinite", "0" );
			}
		}
	}
	
	public void SendHeartInfo()
	{
		// Reloads only the heart state onto the existing table, using the same catch-up steps as
		// SendUserInfo.
		HSingleton< HMng >.I.UserTable.heart = HSingleton< DSharePrefMng >.I.GetIntData( "heart" );
		HSingleton< HMng >.I.UserTable.hearttime = HSingleton< DSharePrefMng >.I.GetIntData( "hearttime" );

		HSingleton< HMng >.I.fStarCoolTime = Time.time;
		HSingleton< HMng >.I.UserTable.heartinfinite = HSingleton< DSharePrefMng >.I.GetStringData( "heartinfinite" ) == "1"? true : false;
		if(HSingleton< HMng >.I.UserTable.heartinfinite == false)
		{
			HSingleton< DSharePrefMng >.I.SaveData( "heartinfinitetime", "0" );
			
			if(HSingleton< HMng >.I.UserTable.heart < 5)
			{
				TimeSpan heartinfiniteday = DateTime.Now.Subtract(DateTime.Parse( HSingleton< DSharePrefMng >.I.GetStringData( "hearttimetemp" ) ));
				if(HSingleton< HMng >.I.UserTable.hearttime - heartinfiniteday.TotalSeconds <= 0)
				{
					HSingleton< HMng >.I.UserTable.heart = 5;
					HSingleton< HMng >.I.UserTable.hearttime = 0;
					HSingleton< DSharePrefMng >.I.SaveData( "heart", 5+"" );
					HSingleton< DSharePrefMng >.I.SaveData( "hearttime", "0" );
				}
				else
				{
					HSingleton< HMng >.I.UserTable.hearttime = HSingleton< HMng >.I.UserTable.hearttime - (long)heartinfiniteday.TotalSeconds;
					HSingleton< DSharePrefMng >.I.SaveData( "hearttime", HSingleton< HMng >.I.UserTable.hearttime.ToString() );
					HSingleton< DSharePrefMng >.I.SaveData( "hearttimetemp", DateTime.Now.ToString() );
					
					// Uses the same time-to-count mapping as SendUserInfo.
					for(int i = 0; i < 5; i++)
					{
						if(HSingleton< HMng >.I.HeartTime[i+1] < HSingleton< HMng >.I.UserTable.hearttime)
						{
							HSingleton< HMng >.I.UserTable.heart = i;
							HSingleton< DSharePrefMng >.I.SaveData( "heart", i+"" );
							break;
						}
					}
				}
			}
		}
		
		if(HSingleton< DSharePrefMng >.I.GetStringData( "heartinfinitetime" ) != "0")
		{
			HSingleton< HMng >.I.UserTable.heartinfinitetime = DateTime.ParseExact(HSingleton< DSharePrefMng >.I.GetStringData( "heartinfinitetime" ) , "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
 			TimeSpan days = DateTime.Now.Subtract(HSingleton< HMng >.I.UserTable.heartinfinitetime);
			if(days.Days >= 7)
			{
				HSingleton< HMng >.I.UserTable.heartinfinite = false;
				HSingleton< DSharePrefMng >.I.SaveData( "heartinfinite", "0" );
			}
		}
	}
	
	public void SendStageLock()
	{
		// Sets only the first stage-lock flag, stagelock30, in memory and in preferences.
		HSingleton< HMng >.I.UserTable.AchieveData.stagelock30 = 1;
		HSingleton< DSharePrefMng >.I.SaveData( "stagelock30", "1" );
	}
}
