/*
 * Writes the starting values of a new game into saved preferences: character 0 selected and the
 * only one owned, 5 hearts with no refill timer or unlimited-heart flag, stage 0, achievement
 * counters at zero and blank records for stages 1 to 100. Only saved values change, and gem, gold
 * and skill slot keys are not written. The in-memory user table keeps its old values until they
 * are read back, as SendUserInfo does.
 */
using UnityEngine;
using JsonFx.Json;
using System.Security.Cryptography;
using TowerCommon;

public class DAccountRequest : MonoBehaviour
{
	public string url_Path = string.Empty;	

    public void SendGameReset()
    {
		HSingleton< DSharePrefMng >.I.SaveData( "character", "0" );
		
		HSingleton< DSharePrefMng >.I.SaveData( "heart", "5" );
		HSingleton< DSharePrefMng >.I.SaveData( "hearttime", "0" );
		HSingleton< DSharePrefMng >.I.SaveData( "hearttimetemp", "0" );
		
		HSingleton< DSharePrefMng >.I.SaveData( "heartinfinite", "0" );
		
		HSingleton< DSharePrefMng >.I.SaveData( "stage", "0" );
		HSingleton< DSharePrefMng >.I.SaveData( "havecharacter0", "1" );
		for(int i = 1; i < 4; i++)
		{
			HSingleton< DSharePrefMng >.I.SaveData( "havecharacter"+ i, "0" );
		}
		HSingleton< DSharePrefMng >.I.SaveData( "goldstage", "0" );
		HSingleton< DSharePrefMng >.I.SaveData( "mission", "0" );
		HSingleton< DSharePrefMng >.I.SaveData( "object", "0" );
		
		HSingleton< DSharePrefMng >.I.SaveData( "stagelock30", "0" );
		HSingleton< DSharePrefMng >.I.SaveData( "stagelock50", "0" );
		HSingleton< DSharePrefMng >.I.SaveData( "stagelock65", "0" );
		HSingleton< DSharePrefMng >.I.SaveData( "stagelock80", "0" );
		
		// Resets the per-stage keys, each a prefix plus the stage number, for stages 1 to 100.
		for(int i = 1; i <= 100; i++)
		{
			HSingleton< DSharePrefMng >.I.SaveData( "rank"+i, "0" );
			HSingleton< DSharePrefMng >.I.SaveData( "mission1"+i, "0" );
			HSingleton< DSharePrefMng >.I.SaveData( "mission2"+i, "0" );
			HSingleton< DSharePrefMng >.I.SaveData( "mission3"+i, "0" );
			HSingleton< DSharePrefMng >.I.SaveData( "objectdestroy"+i, "0" );
		}
	}
}
