/*
 * Applies the outcome of game actions to the in-memory user table and saves each changed value to
 * preferences, so the two stay in step without any network call. A successful clear raises the
 * highest stage, improves the stage's record and pays gems for newly met missions. A failure
 * spends a heart and restarts the refill countdown, and a skill use spends one charge. Mission
 * rewards come from the value table, and heart countdowns come from the HeartTime array that the
 * user and shop code also read.
 */
using UnityEngine;
using System;
using JsonFx.Json;
using System.Globalization;
using System.Security.Cryptography;
using TowerCommon;

public class DGameRequest : MonoBehaviour 
{
	public string url_Path = string.Empty;

    public void SendGameStart() 
	{
	}
		
	/// <summary>
	/// The stage record keeps the best of each run: rank only rises, and a mission or object flag
	/// that is already 1 is never overwritten.
	/// </summary>
	public void SendGameResultSuccess(string stage, string rank, string mission1, string mission2, string mission3, string objectdestroy, string objectcount, string gold, string gem, string kill)
	{		
		// The highest stage only moves up, so replaying an earlier stage leaves it and its saved
		// key as they were.
		if(HSingleton< HMng >.I.UserTable.stage < int.Parse(stage))
		{
			HSingleton< HMng >.I.UserTable.stage = int.Parse(stage);
			HSingleton< DSharePrefMng >.I.SaveData( "stage", HSingleton< HMng >.I.UserTable.stage.ToString() );
		}
		
		PStage stagetemp = new PStage();
		
		// StageDataDic holds the record of each stage cleared, keyed by stage number. A stage with
		// no record yet throws here, and the catch branch builds a fresh record.
		try
		{
			PStage stagetemp2 = HSingleton< HMng >.I.StageDataDic[int.Parse(stage)];
			stagetemp = stagetemp2;
			//rank
			if(stagetemp2.rank < int.Parse(rank) )
			{
				stagetemp.rank = int.Parse(rank);
				// The gold-stage count rises only on the run that first lifts the rank to 3. A
				// rise from 2 to 3 counts once, and a later 3 fails the rank test above and adds
				// nothing.
				if(stagetemp.rank == 3)
				{
					HSingleton< HMng >.I.UserTable.AchieveData.goldstage ++;
					HSingleton< DSharePrefMng >.I.SaveData( "goldstage", HSingleton< HMng >.I.UserTable.AchieveData.goldstage.ToString() );
				}
				HSingleton< DSharePrefMng >.I.SaveData( "rank"+stage, stagetemp.rank.ToString() );
			}
			
			// The mission text is split on '/', and its third field is the gem reward added when
			// that mission is newly met.
			string[] strLine = HSingleton< DValueTableMng >.I.GetMissionInfo(int.Parse(stage), 0).Split('/');
			int achieve = 0;
			// achieve counts missions met on this run, and cleared counts those met on an earlier
			// one.
			int cleared = 0;
			//mission1
			if(stagetemp2.mission1 != 1)
			{
				stagetemp.mission1 = int.Parse(mission1);
				if(stagetemp.mission1 == 1)
				{
					achieve++;
					HSingleton< HMng >.I.UserTable.gem += int.Parse(strLine[2]);
					HSingleton< DSharePrefMng >.I.SaveData( "mission1"+stage, "1" );
					HSingleton< DSharePrefMng >.I.SaveData( "gem", HSingleton< HMng >.I.UserTable.gem.ToString() );
				}
			}
			else
			{
				cleared++;
			}
			
			strLine = HSingleton< DValueTableMng >.I.GetMissionInfo(int.Parse(stage), 1).Split('/');
			//mission2
			if(stagetemp2.mission2 != 1)
			{
				stagetemp.mission2 = int.Parse(mission2);
				if(stagetemp.mission2 == 1)
				{
					achieve++;
					HSingleton< HMng >.I.UserTable.gem += int.Parse(strLine[2]);
					HSingleton< DSharePrefMng >.I.SaveData( "mission2"+stage, "1" );
					HSingleton< DSharePrefMng >.I.SaveData( "gem", HSingleton< HMng >.I.UserTable.gem.ToString() );
				}
			}
			else
			{
				cleared++;
			}
			
			strLine = HSingleton< DValueTableMng >.I.GetMissionInfo(int.Parse(stage), 2).Split('/');
			//mission3
			if(stagetemp2.mission3 != 1)
			{
				stagetemp.mission3 = int.Parse(mission3);
				if(stagetemp.mission3 == 1)
				{
					achieve++;
					HSingleton< HMng >.I.UserTable.gem += int.Parse(strLine[2]);
					HSingleton< DSharePrefMng >.I.SaveData( "mission3"+stage, "1" );
					HSingleton< DSharePrefMng >.I.SaveData( "gem", HSingleton< HMng >.I.UserTable.gem.ToString() );
				}
			}
			else
			{
				cleared++;
			}
			
			// Counts a stage toward the mission total once, on the run that completes its last
			// open mission. With two met before (cleared 2) and the third met now (achieve 1) the
			// sum is 3. With all three met before, cleared is 3 and nothing is added again.
			if(cleared != 3 && cleared + achieve == 3)
			{
				HSingleton< HMng >.I.UserTable.AchieveData.mission ++;
				HSingleton< DSharePrefMng >.I.SaveData( "mission", HSingleton< HMng >.I.UserTable.AchieveData.mission.ToString() );
			}
			
			//objectdestory
			if(stagetemp2.objectdestroy != 1)
			{
				stagetemp.objectdestroy = int.Parse(objectdestroy);
				if(stagetemp.objectdestroy == 1)
				{
					HSingleton< HMng >.I.UserTable.AchieveData.objectdestroy += 1;
					HSingleton< DSharePrefMng >.I.SaveData( "objectdestroy", HSingleton< HMng >.I.UserTable.AchieveData.objectdestroy.ToString() );
					HSingleton< DSharePrefMng >.I.SaveData( "objectdestroy"+stage, "1" );
				}
			}
		}
		catch
		{
			// With no record for this stage, every value from the run is taken as it is, without
			// comparison.
			stagetemp.rank = int.Parse(rank);
			HSingleton< DSharePrefMng >.I.SaveData( "rank"+stage, stagetemp.rank.ToString() );
			
			if(stagetemp.rank == 3)
			{
				HSingleton< HMng >.I.UserTable.AchieveData.goldstage ++;
				HSingleton< DSharePrefMng >.I.SaveData( "goldstage", HSingleton< HMng >.I.UserTable.AchieveData.goldstage.ToString() );
			}
			
			string[] strLine = HSingleton< DValueTableMng >.I.GetMissionInfo(int.Parse(stage), 0).Split('/');
			int achieve = 0;
			//mission1
			stagetemp.mission1 = int.Parse(mission1);
			if(stagetemp.mission1 == 1)
			{
				achieve++;
				HSingleton< HMng >.I.UserTable.gem += int.Parse(strLine[2]);
				HSingleton< DSharePrefMng >.I.SaveData( "mission1"+stage, "1" );
				HSingleton< DSharePrefMng >.I.SaveData( "gem", HSingleton< HMng >.I.UserTable.gem.ToString() );
			}
							
					
			strLine = HSingleton< DValueTableMng >.I.GetMissionInfo(int.Parse(stage), 1).Split('/');
			//mission2
			stagetemp.mission2 = int.Parse(mission2);
			if(stagetemp.mission2 == 1)
			{
				achieve++;
				HSingleton< HMng >.I.UserTable.gem += int.Parse(strLine[2]);
				HSingleton< DSharePrefMng >.I.SaveData( "mission2"+stage, "1" );
				HSingleton< DSharePrefMng >.I.SaveData( "gem", HSingleton< HMng >.I.UserTable.gem.ToString() );
			}
		
			
			strLine = HSingleton< DValueTableMng >.I.GetMissionInfo(int.Parse(stage), 2).Split('/');
			//mission3
			stagetemp.mission3 = int.Parse(mission3);
			if(stagetemp.mission3 == 1)
			{
				achieve++;
				HSingleton< HMng >.I.UserTable.gem += int.Parse(strLine[2]);
				HSingleton< DSharePrefMng >.I.SaveData( "mission3"+stage, "1" );
				HSingleton< DSharePrefMng >.I.SaveData( "gem", HSingleton< HMng >.I.UserTable.gem.ToString() );
			}
			
			
			//objectdestory
			stagetemp.objectdestroy = int.Parse(objectdestroy);
			if(stagetemp.objectdestroy == 1)
			{
				HSingleton< HMng >.I.UserTable.AchieveData.objectdestroy += 1;
				HSingleton< DSharePrefMng >.I.SaveData( "objectdestroy", HSingleton< HMng >.I.UserTable.AchieveData.objectdestroy.ToString() );
				HSingleton< DSharePrefMng >.I.SaveData( "objectdestroy"+stage, "1" );
			}
			// Inserting at Count appends the new record to the end of StageData.
			HSingleton< HMng >.I.UserTable.StageData.Insert(HSingleton< HMng >.I.UserTable.StageData.Count, stagetemp);
		}
		finally
		{
			// The clear popup and stage select read the stage's record here, as the server's reply sets it.
			HSingleton< HMng >.I.StageDataDic[int.Parse(stage)] = stagetemp;
			//get
			HSingleton< HMng >.I.UserTable.AchieveData.object_ += int.Parse(objectcount);
			// These run totals, like the object count just above, are added on every call, first
			// clear or replay, since the finally block runs after either branch.
			HSingleton< HMng >.I.UserTable.AchieveData.gold += int.Parse(gold);
			HSingleton< HMng >.I.UserTable.AchieveData.monsterkill += int.Parse(kill);
			HSingleton< HMng >.I.UserTable.gem += int.Parse(gem);
			
			// The gem key is saved again after the run's gems are added, so the last write holds
			// mission rewards plus run gems.
			HSingleton< DSharePrefMng >.I.SaveData( "object", HSingleton< HMng >.I.UserTable.AchieveData.object_.ToString() );
			HSingleton< DSharePrefMng >.I.SaveData( "gold", HSingleton< HMng >.I.UserTable.AchieveData.gold.ToString() );
			HSingleton< DSharePrefMng >.I.SaveData( "monsterkill", HSingleton< HMng >.I.UserTable.AchieveData.monsterkill.ToString() );
			HSingleton< DSharePrefMng >.I.SaveData( "gem", HSingleton< HMng >.I.UserTable.gem.ToString() );
		}
	}
	
	/// <summary>
	/// Costs one heart. With 5 or more left no refill is pending, as after a heart purchase.
	/// </summary>
	public void SendGameResultFail()
	{
		// Expects at least one heart: from 0 the count becomes -1, and indexing HeartTime with it
		// throws.
		HSingleton< HMng >.I.UserTable.heart --;
		HSingleton< DSharePrefMng >.I.SaveData( "heart", HSingleton< HMng >.I.UserTable.heart.ToString() );
		
		int hearttime = 0;
		// Below 5 hearts the countdown restarts from HeartTime at the new count, so with 4 hearts
		// left it is HeartTime[4].
		if(HSingleton< HMng >.I.UserTable.heart < 5)
			hearttime = HSingleton< HMng >.I.HeartTime[HSingleton< HMng >.I.UserTable.heart];
		
		HSingleton< HMng >.I.fStarCoolTime = Time.time;
		HSingleton< DSharePrefMng >.I.SaveData( "hearttime", hearttime.ToString() );
		HSingleton< HMng >.I.UserTable.hearttime = hearttime;
		// The stamp is written in the current culture's DateTime format and read back with
		// DateTime.Parse by the refill catch-up, which subtracts the time since it from the
		// countdown.
		HSingleton< DSharePrefMng >.I.SaveData( "hearttimetemp", DateTime.Now.ToString() );
		
		// The unlimited-heart state is reloaded from the saved flag. When it is off, the start
		// time is reset to "0", so the expiry check below is skipped.
		HSingleton< HMng >.I.UserTable.heartinfinite = HSingleton< DSharePrefMng >.I.GetStringData( "heartinfinite" ) == "1"? true : false;
		if(HSingleton< HMng >.I.UserTable.heartinfinite == false)
		{
			HSingleton< DSharePrefMng >.I.SaveData( "heartinfinitetime", "0" );
		}
		
		if(HSingleton< DSharePrefMng >.I.GetStringData( "heartinfinitetime" ) != "0")
		{
			// The start time is saved as yyyyMMddHHmmss. Once 7 or more whole days have passed
			// since it, unlimited hearts end and the flag is saved off.
			HSingleton< HMng >.I.UserTable.heartinfinitetime = DateTime.ParseExact(HSingleton< DSharePrefMng >.I.GetStringData( "heartinfinitetime" ) , "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
			TimeSpan days = DateTime.Now.Subtract(HSingleton< HMng >.I.UserTable.heartinfinitetime);
			if(days.Days >= 7)
			{
				HSingleton< HMng >.I.UserTable.heartinfinite = false;
				HSingleton< DSharePrefMng >.I.SaveData( "heartinfinite", "0" );
			}
		}
	}
	
	public void SendGameSkill(string user, string num)
	{
		// Saved slot keys are numbered from 1 while SkillSlot is indexed from 0, so index 0 is
		// saved as slot1.
		int indexcalc = HSingleton< HMng >.I.GetIntentionIndexCalc(int.Parse(num));
		HSingleton< HMng >.I.UserTable.SkillSlot[indexcalc] --;
		HSingleton< DSharePrefMng >.I.SaveData("slot"+(indexcalc+1), HSingleton< HMng >.I.UserTable.SkillSlot[indexcalc].ToString());

		//사용한 스킬 지정
		HSingleton< DCurStageMng >.I.sLastUseSkill = num;
	}
}
