/*
 * Holds the game's shared settings and its English and Korean text tables, built once when the
 * component wakes. Awake claims the single instance through the base class's m_Instance, stores
 * the aspect ratio category and its scale vector, and applies sleep, background and frame-rate
 * settings. It then records the screen size, builds both text tables, and only after that restores
 * the saved language from PlayerPrefs. Text is read through GetMultiLanguageText, which looks up
 * language name, then message kind, then list index. The language property is the only code here
 * that saves the choice, and OnDestroy empties the tables, so lookups work only between Awake and
 * destruction.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A Unity component reached through the HSingleton base. The instance that wakes first becomes
/// m_Instance and is kept across scene loads, so one copy of these settings and tables serves the
/// whole game. The fields are public, so Unity serializes them. Inspector values for nFrameRate and
/// bRunInBackground are therefore already in place when Awake reads them.
/// </summary>
public class HConfigMng : HSingleton<HConfigMng> {

    /// <summary>
    /// Screen size in pixels, copied from Screen.width and Screen.height once in Awake. Nothing
    /// here refreshes them, so after a resolution or orientation change they still hold the size
    /// seen at startup. Both read 0 until Awake has run.
    /// </summary>
    public  int                                                             nScreenWidth;
    public  int                                                             nScreenHeight;

    /* For MultiLanguege texts */
    public  Dictionary<string, Dictionary<E_H_MULTILANGUAGE_KIND, List<string>>>    LocalizeLanguage;
    /// <summary>
    /// Key into LocalizeLanguage for the active language. "English" and "Korean" are the only keys
    /// the init methods add. It starts empty and stays empty until the property is set or a text
    /// lookup picks a default.
    /// </summary>
    private string                                                          sCurLanguage = string.Empty;
	/// <summary>
	/// Aspect ratio category of the screen. The 16:10 initializer holds only until Awake overwrites
	/// it with AspectRatios.GetAspectRatio(). SetRatio does not read this field but asks
	/// AspectRatios again, so assigning Ratio by hand has no effect on RatioScaleVec.
	/// </summary>
	public  AspectRatio                 Ratio = AspectRatio.Aspect16by10;
    /// <summary>
    /// Scale factors chosen by SetRatio for the current aspect ratio. The vector starts as (0, 0,
    /// 0), so reading it before Awake gives a zero scale. After SetRatio, y and z are always 1 and
    /// only x varies, from 0.95 for 16:9 up to 1.5 for 16:10.
    /// </summary>
    public  Vector3                                                         RatioScaleVec = Vector3.zero;
    /// <summary>
    /// Frame rate requested from Unity through Application.targetFrameRate. It is read only in
    /// Awake, so changing the field later has no effect on the running app. With the default value,
    /// Unity is asked for 30 frames per second.
    /// </summary>
    public  int                                                             nFrameRate = 30;
    /// <summary>
    /// Copied into Application.runInBackground in Awake. With true, the default, the player keeps
    /// updating while the app does not have focus. Like nFrameRate, it is read only once.
    /// </summary>
    public  bool                                                            bRunInBackground = true;

    /// <summary>
    /// Protected so code outside this class and its subclasses cannot create instances with new.
    /// The working instance is the component Unity creates on a GameObject and registers in Awake.
    /// </summary>
    protected HConfigMng() { }

    /* Property */
    public string language
    {
        // Returns the raw field without applying any default. It is empty until the property is
        // set or GetMultiLanguageText falls back to English, so callers comparing it against a
        // language name should expect the empty case.
        get { return sCurLanguage; }
		// Stores the name and persists it under the "Language" PlayerPrefs key, which Awake reads
		// back on the next start. The value must be "English" or "Korean", the only keys in
		// LocalizeLanguage. Any other name makes later GetMultiLanguageText calls throw
		// KeyNotFoundException from the Dictionary indexer.
		set 
        {
            sCurLanguage = value;
            // PlayerPrefs.SetString changes the in-memory preferences. Unity writes them to
            // storage on a normal quit or when PlayerPrefs.Save runs.
            PlayerPrefs.SetString("Language", sCurLanguage);
        }
    }

    /* Global Methods */
	void Awake()
    {
		// The first instance to wake claims m_Instance from the base class. A later copy, such as
		// one in a scene that is loaded again, takes the else branch.
		if ( m_Instance == null )
        {
			m_Instance = this;
		}
        else
		{
			// Destroys the duplicate's whole GameObject, not only this component, so anything else
			// attached to that object goes with it.
			Destroy( this.gameObject );
		}
        /* MultiLanguege init */
        LocalizeLanguage = new Dictionary<string, Dictionary<E_H_MULTILANGUAGE_KIND, List<string>>>();

        // Stores the category for other code to read. SetRatio on the next line makes its own call
        // to GetAspectRatio, so Ratio and RatioScaleVec agree only while the screen shape stays
        // the same between the two calls.
        Ratio = AspectRatios.GetAspectRatio();
        // Fills RatioScaleVec, which otherwise stays (0, 0, 0). SetRatio reads the ratio fresh on
        // every call, so calling it again later rescales for the screen shape at that moment.
        SetRatio();

        // Keeps the device screen from dimming or locking through inactivity while the game runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Both values come from the serialized fields, so inspector settings take effect here.
        // Application.targetFrameRate is only a request, and Unity may not honour it, for example
        // when vSync sets the timing.
        Application.runInBackground = bRunInBackground;
        Application.targetFrameRate = nFrameRate;

        // A pixel snapshot taken at startup. No code here ties these values to Ratio or
        // RatioScaleVec.
        nScreenWidth = Screen.width;
        nScreenHeight = Screen.height;

        // English is built before Korean, and both tables must exist before the saved language is
        // applied, because GetMultiLanguageText looks up LocalizeLanguage by that name. Each init
        // method adds its language once to the dictionary created above. Calling either method
        // twice on the same dictionary would throw ArgumentException from Dictionary.Add.
        InitEnglishLanguage();
        InitKoreanLanguage();

        // Restores the saved choice. PlayerPrefs.GetString returns an empty string when the key
        // does not exist, so on a first run sCurLanguage stays empty and text lookups fall back to
        // English. Going through the property also writes the same value straight back under the
        // same key.
        language = PlayerPrefs.GetString("Language");
		// Keeps the GameObject across scene loads, so the tables and settings are built only once.
		// DontDestroyOnLoad applies to the object this component sits on, and Unity honours it
		// only for root objects.
		DontDestroyOnLoad( this );
	}

	/// <summary>
	/// Empty, so nothing here is refreshed per frame. Every value is fixed by Awake, by the
	/// language setter, or by an explicit SetRatio call.
	/// </summary>
	void Update()
    {

	}

    /// <summary>
    /// Runs when the object is destroyed. Once the tables are cleared and the field is set to null,
    /// any GetMultiLanguageText call on this instance throws NullReferenceException, so other code
    /// must not keep using the instance after its destruction.
    /// </summary>
    void OnDestroy()
    {
        /* Language */
        LocalizeLanguage.Clear();
        // Clearing first drops every inner dictionary from the outer one, so nothing reachable
        // from this instance holds the lists once the field is nulled.
        LocalizeLanguage = null;
    }


    /// <summary>
    /// Builds the English table: six lists, one per message kind, filled in a fixed order and
    /// stored under the "English" key. A caller finds a text only by its position, so the order of
    /// the Add calls is the contract with every caller. Inserting, removing or reordering an entry
    /// shifts the index of every later entry in that list. The Korean method uses the same layout.
    /// </summary>
    void InitEnglishLanguage()
    {
        // Inner map from message kind to list. All six kinds are added at the end, so an English
        // lookup for any of these kinds finds a list.
        Dictionary<E_H_MULTILANGUAGE_KIND, List<string>>    English = new Dictionary<E_H_MULTILANGUAGE_KIND, List<string>>();
        // Each list keeps the order of its Add calls. List<string> indexes from 0, so the first
        // Add of a list answers index 0.
        List<string>                                        Message = new List<string>();
        List<string>                                        SettingMessage = new List<string>();
        List<string>                                        TowerMessage = new List<string>();
        List<string>                                        ShopMessage = new List<string>();
        List<string>                                        MissionMessage = new List<string>();
        List<string>                                        InGameMissionMessage = new List<string>();

        /* Basic Message */
        Message.Add("Client version has been updated\nPlease update your game");
        // Basic messages hold 22 entries, indexes 0 to 21. The first Add above is index 0 and this
        // one is index 1. Each "\n" is a real newline character in the string, and
        // GetMultiLanguageText returns the text unchanged.
        Message.Add("Your account has been accessed from another device\nAfter a while, go to the title screen");
        Message.Add("Are you sure you want to quit?");
        Message.Add("No more Life\nWould you like to buy a Life?");
        Message.Add("Which method you want to buy?");
        Message.Add("Disconnected with server\nDo you want to try it agian?");
        Message.Add("Are you sure to reset your data?\nAll data will be deleted");
        Message.Add("All data is deleted\nGo to the title screen");
        Message.Add("Exceed the maximum value\nOrder is canceled");
        Message.Add("Warning!\nAbnormal data was detected");
        Message.Add("You will lose one life");
        Message.Add("No More Stage. Stay tuned next Update.");
        Message.Add("Completed Sharing on Facebook wall.");
        Message.Add("You are logged into the server.");
        Message.Add("Receiving data from the server");
        Message.Add("Now Loading... Please Wait");
        Message.Add("Receiving user information.");
        // Indexes 17 and 18 start with a space and carry no number. The space is part of the
        // stored text, so code that puts a number in front gets the gap from here: "5" plus this
        // text gives "5 Hours Left".
        Message.Add(" Hours Left");
        Message.Add(" Days Left");
        // Index 19, a plain word with no leading space, unlike the two entries before it.
        Message.Add("Infinite");
        Message.Add("Receiving ranking information.");
        // Index 21, the last basic message. Index 22 or higher makes GetMultiLanguageText return
        // an empty string instead of throwing.
        Message.Add("Receiving friend information.");

        /* Setting Messge */
        SettingMessage.Add("Earned medals");
        // Setting messages hold 18 entries. The first block, indexes 0 to 4, labels counters:
        // medals, stars (this one, index 1), destroyed objects, coins and killed monsters.
        SettingMessage.Add("Earned stars");
        SettingMessage.Add("Destroyed objects");
        SettingMessage.Add("Earned coins");
        SettingMessage.Add("Killed Monsters");

        // Indexes 5 to 8 are four gameplay tips. Blank lines in the source do not affect
        // numbering, so this tip is index 5 and follows straight on from index 4.
        SettingMessage.Add("Point tower, you can upgrade and sell it");
        SettingMessage.Add("Arrow appears above the tower,\nthat means you have enough money to upgrade.");
        SettingMessage.Add("Destory props in the game\nwill receive \nbonus money.");
        SettingMessage.Add("Touch the monster, you can let towers to attack selected priority monster!");

        // Indexes 9 to 16 come in name and description pairs, with the name at an odd index and
        // its description at the next one. For mode n, counting these four modes from 0, the name
        // is at 9 + 2n. Adventure is at 9 and 10, Boss at 11 and 12, Siege (n = 2) at 13 and 14,
        // and Random at 15 and 16.
        SettingMessage.Add("Adventure");
        SettingMessage.Add("Protect Panda from monsters attack and kill monsters");
        SettingMessage.Add("Boss");
        SettingMessage.Add("Kill all monsters in\nlimited time");
        SettingMessage.Add("Siege");
        SettingMessage.Add("Destory Enemy Fortress\nto victory");
        SettingMessage.Add("Random");
        SettingMessage.Add("Create tower randomly\nand Try your Luck");
        // Index 17, the last setting message. It comes after the mode pairs, not beside the
        // counter labels at 0 to 4, so moving it into that block would shift every pair by one.
        SettingMessage.Add("Earned objects");

        /* Tower Messge */
        TowerMessage.Add("This is a basic tower. Max level tower will got extra damage effect.");
        // Tower descriptions hold 16 entries, indexes 0 to 15, and this one is index 1. This class
        // does not tie an index to any tower type; it only returns the text at the index it is
        // given.
        TowerMessage.Add("Targeted monster moves slowly.");
        TowerMessage.Add("The star bullet damages the wide area.");
        TowerMessage.Add("Burn around and damage nearby monsters.");
        TowerMessage.Add("This is a laser tower. Max level tower attacks multiple monsters.");
        TowerMessage.Add("Attack an entire lane of monsters and make them moving slowly.");
        TowerMessage.Add("By range attack, Monsters move slowly.");
        TowerMessage.Add("Attack an entire lane of monsters and make them explode.");
        // Index 8. The Korean table holds different wording at this index, so each language's text
        // is set on its own even where the two sets otherwise match.
        TowerMessage.Add("Attack multiple monsters at once and deals bonus damage.");
        TowerMessage.Add("Laser spear an entire lane of monsters fastly.");
        TowerMessage.Add("This tower shots screws on both side in the same time with stun chance.");
        TowerMessage.Add("By attack targeted for a while,it gets a chance to shot pillar of fire");
        TowerMessage.Add("The bullet attacks in a super range and be separated tiny boom.");
        TowerMessage.Add("This tower shots spike bullets to whole direction.");
        TowerMessage.Add("This tower earns some gold by attack from targeted monter.");
        TowerMessage.Add("Freeze around and damage nearby monsters.");

        /* Shop Message */
        ShopMessage.Add("Deadly Damage all monsters on the screen!");
        // Shop texts hold 5 entries in English, indexes 0 to 4, and this is index 1.
        ShopMessage.Add("Case of emergency, you can restore extra one life point to injured Panda.");
        ShopMessage.Add("On use, double all tower attack speed for a second.");
        ShopMessage.Add("Freeze all the monsters on the screen will be in place for a second!");
        ShopMessage.Add("Slow the movement speed of all monsters on the screen for a second!");

        /* Mission Message */
        MissionMessage.Add("Protect panda until / Wave. ");
        // Mission texts hold 12 entries, and this is index 1. Indexes 0 and 2 contain a bare "/".
        // This class returns the slash as stored and does not replace it.
        MissionMessage.Add("Destroy a castle");
        MissionMessage.Add("Please kill the boss within / second");
        MissionMessage.Add("Please touch the void build a new tower");
        MissionMessage.Add("Touch built towers, upgrade to next step");
        MissionMessage.Add("Tower is automatically attack enemies within a distance matters");
        MissionMessage.Add("By directly touching the enemies or objects can serve as a force attack target.");
        MissionMessage.Add("If you touch the target again this target can not be activated");
        // Indexes 8 to 10 are short labels, and index 9 has a line break between its two words.
        MissionMessage.Add("Trophy");
        MissionMessage.Add("Coin\nMission");
        MissionMessage.Add("Item");
        // Index 11, the last mission text, with three lines in one string. Index 12 and above
        // return an empty string.
        MissionMessage.Add("2x play button\nPause button\nMenu button");

        // In-game mission texts hold 300 entries, indexes 0 to 299, and this one is index 0. Many
        // texts repeat at different indexes; for example, the SeedShooter kill-50 goal appears at
        // indexes 1 and 4. An index, not the text, identifies a mission, and a search of the list
        // by text would find only the first copy.
        InGameMissionMessage.Add("Build 5 SeedShooter (Max Level)");
        InGameMissionMessage.Add("Use SeedShooter to kill 50 monsters");
        InGameMissionMessage.Add("Destroy 1 Mushroom");
        InGameMissionMessage.Add("Build a MudShooter (Max Level)");
        InGameMissionMessage.Add("Use SeedShooter to kill 50 monsters");
        InGameMissionMessage.Add("Destroy 2 Mushroom");
        InGameMissionMessage.Add("Build 6 StarAngel (Max Level)");
        InGameMissionMessage.Add("Build 2 MudShooter (Max Level)");
        InGameMissionMessage.Add("Destroy 2 Picket");
        InGameMissionMessage.Add("Build 7 StarAngel. (Max Level)");
        InGameMissionMessage.Add("Use SeedShooter to kill 80 monsters."); 
        InGameMissionMessage.Add("Destroy 4 Picket"); 
        InGameMissionMessage.Add("Build 2 SeedShooter (Max Level)");
        InGameMissionMessage.Add("Destroy 2 Pumpkin");
        InGameMissionMessage.Add("Find 3 StarAngel hidden in Structs");
        InGameMissionMessage.Add("Don't build DragoLarva more than 4");
        InGameMissionMessage.Add("Use StarAngel to kill 100 monsters");
        InGameMissionMessage.Add("Destroy 5 Mushroom");
        InGameMissionMessage.Add("Build 6 LaserSkull (Max Level)");
        InGameMissionMessage.Add("Destroy 8 Acorn");
        // Index 20. Goals and time limits exist only inside the text. This class neither parses
        // nor checks them, so editing a number here changes only what is shown.
        InGameMissionMessage.Add("To earn 2000 Coin within 120 second");
        InGameMissionMessage.Add("Build 3 MudShooter (Max Level)");
        InGameMissionMessage.Add("Find 3 SeedShooter hidden in Structs");
        InGameMissionMessage.Add("Find 3 StarAngel hidden in Structs within 120 second");
        InGameMissionMessage.Add("Use SeedShooter to kill 100 monsters");
        InGameMissionMessage.Add("Find 8 MudShooter hidden in Structs");
        InGameMissionMessage.Add("Destroy 3 Windmill");
        InGameMissionMessage.Add("Build 2 WindBuster (Max Level)");
        InGameMissionMessage.Add("Use WindBuster to kill 80 monsters");
        InGameMissionMessage.Add("Find 6 hidden Tower in Structs");
        InGameMissionMessage.Add("Build 6 SeedShooter (Max Level)");
        InGameMissionMessage.Add("Use StarAngel to kill 90 monsters");
        InGameMissionMessage.Add("Build 2 WindBuster (Max Level)");
        InGameMissionMessage.Add("Build 8 LaserSkull (Max Level)");
        InGameMissionMessage.Add("Build 2 WindBuster (Max Level)");
        InGameMissionMessage.Add("Destroy 2 Mushroom within 60 second");
        InGameMissionMessage.Add("Don't build WindBuster more than 2");
        InGameMissionMessage.Add("Use StarAngel to kill 150 monsters");
        InGameMissionMessage.Add("Destroy 4 Small Purse and 4 Large Purse");
        InGameMissionMessage.Add("Destroy 2 Small Purse");
        InGameMissionMessage.Add("Find 10 Tower hidden in Structs");
        InGameMissionMessage.Add("To earn 3000 Coin within 120 second");
        InGameMissionMessage.Add("Don't build SeedShooter more than 4");
        InGameMissionMessage.Add("Don't build LaserSkull more than 2");
        InGameMissionMessage.Add("Destroy 19 structs Structs within 180 second");
        InGameMissionMessage.Add("Use GasTrooper to kill 50 monsters");
        InGameMissionMessage.Add("Build 7 DragoLarva (Max Level)");
        InGameMissionMessage.Add("Destroy 3 Sandcastle within 180 second");
        InGameMissionMessage.Add("Use SeedShooter to kill 30 monsters");
        InGameMissionMessage.Add("Don't build WindBuster more than 3");
        InGameMissionMessage.Add("Destroy 2 Sandcastle within 99 second");
        InGameMissionMessage.Add("Use MudShooter to kill 30 monsters");
        InGameMissionMessage.Add("Don't build DragoLarva more than 6");
        InGameMissionMessage.Add("Destroy 3 Sandcastle within 120 second");
        InGameMissionMessage.Add("Use DragoLarva to kill 50 monsters");
        InGameMissionMessage.Add("Build 6 DragoLarva (Max Level)");
        InGameMissionMessage.Add("To earn 1200 Coin within 99 second");
        InGameMissionMessage.Add("Use LaserSkull to kill 100 monsters");
        InGameMissionMessage.Add("Don't build Firering more than 5");
        InGameMissionMessage.Add("Destroy 1 Sandwall within 240 second");
        InGameMissionMessage.Add("Use StarAngel to kill 30 monsters");
        InGameMissionMessage.Add("Don't build SeedShooter more than 1");
        InGameMissionMessage.Add("Destroy 4 Sandcastles within 180 second");
        InGameMissionMessage.Add("Use DragoLarva to kill 120 monsters");
        InGameMissionMessage.Add("Build 4 Firering (Max Level)");
        InGameMissionMessage.Add("Destroy 3 Tubes within 180 second");
        InGameMissionMessage.Add("Use StarAngel to kill 30 monsters");
        InGameMissionMessage.Add("Don't build SeedShooter more than 2");
        InGameMissionMessage.Add("Destroy 4 Sandcastles within 120 second");
        InGameMissionMessage.Add("Use WindBuster to kill 30 monsters");
        InGameMissionMessage.Add("Don't build Firering more than 8");
        InGameMissionMessage.Add("Destroy 2 Buckets within 220 second");
        InGameMissionMessage.Add("Use Thunderer to kill 120 monsters");
        InGameMissionMessage.Add("Build 6 Firering (Max Level)");
        InGameMissionMessage.Add("Destroy 1 Sandcastle within 90 second");
        InGameMissionMessage.Add("Use Thunderer to kill 90 monsters");
        InGameMissionMessage.Add("Don't build MudShooter");
        InGameMissionMessage.Add("Find 8 hidden DragoLarvas in Structs within 70 second");
        InGameMissionMessage.Add("Use WindBuster to kill 130 monsters");
        InGameMissionMessage.Add("Don't build WindBuster more than 1");
        InGameMissionMessage.Add("Find 2 hidden Thunderer in Structs within 120 second");
        InGameMissionMessage.Add("Find 8 hidden LaserSkull in Structs.");
        InGameMissionMessage.Add("Don't build StarAngel more than 2");
        InGameMissionMessage.Add("Find 12 hidden LaserSeals in Structs within 60 second");
        InGameMissionMessage.Add("Kill 200 Monsters");
        InGameMissionMessage.Add("Find 3 hidden LaserSeals in Structs within 180 second");
        InGameMissionMessage.Add("Destroy 3 Buckets within 120 second");
        InGameMissionMessage.Add("Use Thunderer to kill 100 monsters");
        InGameMissionMessage.Add("Destroy all structs within 350 second");
        InGameMissionMessage.Add("To earn 4500 Coin within 190 second");
        InGameMissionMessage.Add("Don't build DragoLarva more than 2");
        InGameMissionMessage.Add("Use Frogger to kill 150 monsters");
        InGameMissionMessage.Add("Destroy 5 Starcookies within 150 second");
        InGameMissionMessage.Add("Use SeedShooter to kill 100 monsters");
        InGameMissionMessage.Add("Use LaserSeal to kill 100 monsters");
        InGameMissionMessage.Add("Find 20 hidden Tower in Structs within 60 second");
        InGameMissionMessage.Add("Don't build Frogger more than 2");
        InGameMissionMessage.Add("Destroy 10 structs within 60 second");
        InGameMissionMessage.Add("Find 6 hidden Thunderer in Structs within 140 second");
        InGameMissionMessage.Add("Build 5 Salamander (Max Level)");
        // Index 100. The entry for index i is the (i + 1)th Add call in this list, which is how to
        // find a text when an index in calling code has to change.
        InGameMissionMessage.Add("Don't build WindBuster");
        InGameMissionMessage.Add("Use Salamander to kill 140 monsters");
        InGameMissionMessage.Add("Don't build Salamander more than 2");
        InGameMissionMessage.Add("Use Salamander to kill 120 monsters");
        InGameMissionMessage.Add("Destroy 4 Starcookie");
        InGameMissionMessage.Add("Use StarAngel to kill 12 monsters");
        InGameMissionMessage.Add("Use Frogger to kill 12 monsters");
        InGameMissionMessage.Add("Find 5 hidden TimeUp item in Structs");
        InGameMissionMessage.Add("Build 4 Pumpkin (Max Level)");
        InGameMissionMessage.Add("Use Pumpkin to kill 150 monsters");
        InGameMissionMessage.Add("Destroy 7 Beans within 120 second");
        InGameMissionMessage.Add("Don't build LaserSeal more than 2");
        InGameMissionMessage.Add("Use Thunderer to kill 120 monsters");
        InGameMissionMessage.Add("Destroy 4 Small Purse and 4 Large Purse");
        InGameMissionMessage.Add("Use SeedShooter to kill 150 monsters");
        InGameMissionMessage.Add("Use Frogger to kill 220 monsters");
        InGameMissionMessage.Add("Destroy 10 Beans within 240 second");
        InGameMissionMessage.Add("Don't build Firering more than 4");
        InGameMissionMessage.Add("Find 30 hidden Tower in Structs within 220 second");
        InGameMissionMessage.Add("To earn 9999 Coin within 120 second");
        InGameMissionMessage.Add("Build 5 Spikefish (Max Level)");
        InGameMissionMessage.Add("Use SeedShooter to kill 80 monsters");
        InGameMissionMessage.Add("Destroy 11 Beans within 240 second.");
        InGameMissionMessage.Add("Don't build LaserSeal");
        InGameMissionMessage.Add("Use Salamander to kill 100 monsters");
        InGameMissionMessage.Add("Destroy 2 Beans within 150 second");
        InGameMissionMessage.Add("Don't build GasTrooper");
        InGameMissionMessage.Add("Use Spikefish to kill 60 monsters");
        InGameMissionMessage.Add("Destroy 30 structs within 200 second");
        InGameMissionMessage.Add("Build 3 WindBuster (Max Level)");
        InGameMissionMessage.Add("Use Frogger to kill 100 monsters");
        InGameMissionMessage.Add("To earn 12000 Coin within 240 second");
        InGameMissionMessage.Add("Kill 300 monsters");
        InGameMissionMessage.Add("Find 15 hidden Towers in Structs within 200 second");
        InGameMissionMessage.Add("Destroy 4 Donuts within 200 second");
        InGameMissionMessage.Add("Use SeedShooter to kill 240 monsters");
        InGameMissionMessage.Add("Use WindBuster to kill 200 monsters");
        InGameMissionMessage.Add("Destroy 6 Beans within 240 second");
        InGameMissionMessage.Add("Use LaserSeal to kill 160 monsters");
        InGameMissionMessage.Add("Find 10 hidden Towers in Structs within 160 second");
        InGameMissionMessage.Add("Destroy 2 Biscuitss within 220 second");
        InGameMissionMessage.Add("Use SeedShooter to kill 30 monsters");
        InGameMissionMessage.Add("Find 16 hidden Tower item in Structs within 150 second");
        InGameMissionMessage.Add("To earn 20000 Coin within 120 second");
        InGameMissionMessage.Add("Don't build GasTrooper more than 2");
        InGameMissionMessage.Add("Destroy 5 Purses within 420 second");
        // Index 146. Most time limits are written in seconds, but a few, like this one, use
        // minutes. The unit is part of the text only.
        InGameMissionMessage.Add("Destroy 1 Castle within 15 minute");
        InGameMissionMessage.Add("Don't build MudShooter");
        InGameMissionMessage.Add("Use Pumpkin to kill 100 monsters");
        InGameMissionMessage.Add("Find 12 hidden Towers in Structs within 300 second");
        InGameMissionMessage.Add("Use Salamander to kill 150 monsters");
        InGameMissionMessage.Add("Don't build GasTrooper more than 1");
        InGameMissionMessage.Add("To earn 9000 Coin within 240 second");
        InGameMissionMessage.Add("Use Salamander to kill 20 monsters");
        InGameMissionMessage.Add("Don't build LaserSkull more than 1");
        InGameMissionMessage.Add("Find hidden Bomb in Structs within 30 second");
        InGameMissionMessage.Add("Don't build GasTrooper more than 1");
        InGameMissionMessage.Add("Destroy 3 Violins within 140 second");
        InGameMissionMessage.Add("Destroy all structs within 320 second");
        InGameMissionMessage.Add("Use LaserSeal to kill 150 monsters");
        InGameMissionMessage.Add("Don't build GasTrooper more than 1");
        InGameMissionMessage.Add("Destroy 2 Harps within 300 second");
        InGameMissionMessage.Add("Use StarAngel to kill 50 monsters");
        InGameMissionMessage.Add("Destroy Castle within 15 minute");
        InGameMissionMessage.Add("Destroy all structs within 400 second");
        InGameMissionMessage.Add("Build 5 SeedShooter (Max Level)");
        InGameMissionMessage.Add("Build 1 LaserSeal (Max Level)");
        InGameMissionMessage.Add("Destroy 2 Harp within 20 second");
        InGameMissionMessage.Add("Use Thunderer to kill 90 monsters");
        InGameMissionMessage.Add("Destroy 5 Trumpet within 200 second");
        InGameMissionMessage.Add("Destroy all structs within 240 second");
        InGameMissionMessage.Add("Don't build GasTrooper more than 2");
        InGameMissionMessage.Add("Destroy all structs within 240 second");
        InGameMissionMessage.Add("To earn 10000 Coin within 240 second");
        InGameMissionMessage.Add("Use SeedShooter to kill 70 monsters");
        InGameMissionMessage.Add("Use WindBuster to kill 50 monsters");
        InGameMissionMessage.Add("Destroy all structs within 200 second");
        InGameMissionMessage.Add("Don't build WindBuster more than 1");
        InGameMissionMessage.Add("Destroy Castle within 12 minute");
        InGameMissionMessage.Add("Destroy 4 Violin within 360 second");
        InGameMissionMessage.Add("Use WindBuster to kill 50 monsters");
        InGameMissionMessage.Add("Destroy 1 Large Purse within 80 second");
        InGameMissionMessage.Add("Destroy all structs within 150 second");
        InGameMissionMessage.Add("Use SeedShooter to kill 90 monsters");
        InGameMissionMessage.Add("Use LaserSeal to kill 60 monsters");
        InGameMissionMessage.Add("Destroy 8 Middle structs within 200 second");
        InGameMissionMessage.Add("Use WindBuster to kill 50 monsters");
        InGameMissionMessage.Add("Use LaserSeal to kill 150 monsters");
        InGameMissionMessage.Add("Destroy all structs within 200 second");
        InGameMissionMessage.Add("Use SeedShooter to kill 90 monsters");
        InGameMissionMessage.Add("Destroy all structs within 280 second");
        InGameMissionMessage.Add("Find 1 hidden GasTrooper in Structs within 30 second");
        InGameMissionMessage.Add("Use DragoLarva to kill 200 monsters");
        InGameMissionMessage.Add("Kill 250 monsters");
        InGameMissionMessage.Add("Destroy 2 Large Purse within 150 second");
        InGameMissionMessage.Add("Don't build SeedShooter");
        InGameMissionMessage.Add("Don't build GasTrooper more than 2");
        InGameMissionMessage.Add("Destroy all structs within 200 second");
        InGameMissionMessage.Add("Don't build GasTrooper more than 1");
        InGameMissionMessage.Add("Find 7 hidden Tower in Structs within 130 second");
        InGameMissionMessage.Add("Destroy 2 Pumpkinface within 65 second");
        InGameMissionMessage.Add("Don't build DragoLarva more than 4");
        InGameMissionMessage.Add("Don't build WindBuster more than 3");
        InGameMissionMessage.Add("Find 4 hidden Tower in Structs within 110 second");
        InGameMissionMessage.Add("Use SeedShooter to kill 80 monsters");
        InGameMissionMessage.Add("Destroy 1 Large Purse within 150 second+");
        InGameMissionMessage.Add("Destroy all structs within 290 second");
        InGameMissionMessage.Add("Don't build SeedShooter");
        InGameMissionMessage.Add("Find 1 hidden GasTrooper in Structs within 120 second");
        InGameMissionMessage.Add("Destroy all structs within 180 second");
        InGameMissionMessage.Add("Don't build MudShooter more than 3");
        InGameMissionMessage.Add("Use StarAngel to kill 80 monsters");
        InGameMissionMessage.Add("Destroy all structs within 260 second");
        InGameMissionMessage.Add("Don't build Salamander more than 6");
        InGameMissionMessage.Add("Destroy 6 Lamps within 210 second");
        InGameMissionMessage.Add("Destroy Castle within 15 minute");
        InGameMissionMessage.Add("Use LaserSkull to kill 10 monsters");
        InGameMissionMessage.Add("Find 3 hidden Bomb in Structs within 30 second");
        InGameMissionMessage.Add("Find 6 hidden Tower in Structs within 99 second");
        InGameMissionMessage.Add("Don't build GasTrooper");
        InGameMissionMessage.Add("Use Thunderer to kill 100 monsters");
        InGameMissionMessage.Add("Destroy 5 Sickles within 200 second");
        InGameMissionMessage.Add("Use SeedShooter to kill 300 monsters");
        InGameMissionMessage.Add("Destroy 3 Crosses within 160 second");
        InGameMissionMessage.Add("Destroy Castle within 15 minute");
        InGameMissionMessage.Add("Use Salamander to kill 80 monsters");
        InGameMissionMessage.Add("Find 2 hidden Salamander in Structs within 200 second");
        InGameMissionMessage.Add("Destroy 2 Lamps within 75 second");
        InGameMissionMessage.Add("Build 4 Magneticker (Max Level)");
        InGameMissionMessage.Add("Find 8 Frogger hidden in Structs");
        InGameMissionMessage.Add("Find 9 hidden TimeUp items in Structs within 130 second");
        InGameMissionMessage.Add("Don't build MudShooter more than 2");
        InGameMissionMessage.Add("Destroy all structs within 250 second");
        InGameMissionMessage.Add("Destroy 1 Pumpkinface within 130 second");
        InGameMissionMessage.Add("Use LaserSkull to kill 150 monsters");
        InGameMissionMessage.Add("Don't build GasTrooper");
        InGameMissionMessage.Add("Destroy all structs within 300 second");
        InGameMissionMessage.Add("Build 10 Salamander (Max Level)");
        InGameMissionMessage.Add("Use LaserSeal to kill 90 monsters");
        InGameMissionMessage.Add("Destroy all structs within 100 second");
        InGameMissionMessage.Add("Use WindBuster to kill 70 monsters");
        InGameMissionMessage.Add("Don't build GasTrooper more than 1");
        InGameMissionMessage.Add("Destroy 2 BrownPlanets within 210 second");
        InGameMissionMessage.Add("Use StarAngel to kill 100 monsters");
        InGameMissionMessage.Add("Don't build Creamer more than 2");
        InGameMissionMessage.Add("Destroy all structs within 320 second");
        InGameMissionMessage.Add("Use Thunderer to kill 10 monsters");
        InGameMissionMessage.Add("Don't build GasTrooper more than 1");
        InGameMissionMessage.Add("Destroy all structs within 240 second");
        InGameMissionMessage.Add("Use Spikefish to kill 180 monsters");
        InGameMissionMessage.Add("Don't build GasTrooper more than 1");
        InGameMissionMessage.Add("Destroy 4 Blueholes within 230 second");
        InGameMissionMessage.Add("Use Creamer to kill 20 monsters");
        InGameMissionMessage.Add("Destroy 7 Brwonplanets within 210 second");
        InGameMissionMessage.Add("Destroy Castle within 800 second");
        InGameMissionMessage.Add("Use SeedShooter to kill 100 monsters");
        InGameMissionMessage.Add("Find 4 hidden Salamander in Structs within 160 second");
        InGameMissionMessage.Add("Destroy 8 Blueholes within 180 second");
        InGameMissionMessage.Add("Destroy 2 Brownplanets within 260 second");
        InGameMissionMessage.Add("Find 2 hidden Spikefish in Structs within 200 second");
        InGameMissionMessage.Add("Use Magneticker to kill 40 monsters");
        InGameMissionMessage.Add("Don't build LaserSkull more than 3");
        InGameMissionMessage.Add("Destroy 2 Blueholes within 80 second");
        InGameMissionMessage.Add("Destroy all structs within 150 second");
        InGameMissionMessage.Add("Don't build Frogger more than 1");
        InGameMissionMessage.Add("Find 2 hidden Salamander in Structs within 210 second");
        InGameMissionMessage.Add("Destroy all structs within 290 second");
        InGameMissionMessage.Add("Don't build DragoLarva more than 4");
        InGameMissionMessage.Add("Destroy 5 Strawberry within 110 second");
        InGameMissionMessage.Add("Destroy all structs within 400 second");
        InGameMissionMessage.Add("Use Thunderer to kill 60 monsters");
        InGameMissionMessage.Add("Destroy 1 Bluemoons within 150 second");
        InGameMissionMessage.Add("Destroy all structs within 300 second");
        InGameMissionMessage.Add("Don't build GasTrooper more than 1");
        InGameMissionMessage.Add("Find 1 hidden Bomb in Structs within 60 second");
        InGameMissionMessage.Add("Destroy 1 Chocoplanets within 220 second");
        InGameMissionMessage.Add("Kill 300 Monsters");
        // Indexes 277 and 278 repeat the texts at 274 and 275. They are separate entries with
        // their own indexes, so removing one copy would shift every later index.
        InGameMissionMessage.Add("Find 1 hidden Bomb in Structs within 60 second");
        InGameMissionMessage.Add("Destroy 1 Chocoplanets within 220 second");
        InGameMissionMessage.Add("Use SeedShooter to kill 40 monsters");
        InGameMissionMessage.Add("Find 5 hidden Bomb in Structs within 60 second");
        InGameMissionMessage.Add("Destroy all structs within 180 second");
        InGameMissionMessage.Add("Use SeedShooter to kill 5 monsters");
        InGameMissionMessage.Add("Destroy 4 Brownplanets within 80 second");
        InGameMissionMessage.Add("Find 16 hidden Towers in Structs within 80 second");
        InGameMissionMessage.Add("Don't build DragoLarva more than 5");
        InGameMissionMessage.Add("Find 2 hidden GasTrooper in Structs within 60 second");
        InGameMissionMessage.Add("Destroy 5 Strawberries within 210 second");
        InGameMissionMessage.Add("Don't build DragoLarva more than 2");
        InGameMissionMessage.Add("Find 1 hidden Bomb in Structs within 90 second");
        InGameMissionMessage.Add("Destroy 12 Strawberries within 200 second");
        InGameMissionMessage.Add("Don't build SeedShooter more than 5");
        InGameMissionMessage.Add("Find 1 hidden Bomb in Structs within 130 second");
        InGameMissionMessage.Add("Destroy 4 Brownplanets within 220 second");
        InGameMissionMessage.Add("Don't build GasTrooper more than 1");
        InGameMissionMessage.Add("Destroy 7 Strawberries within 300 second");
        InGameMissionMessage.Add("Destroy Castle within 25 minute");
        InGameMissionMessage.Add("Don't build SeedShooter");
        InGameMissionMessage.Add("Don't build Salamander more than 9");
        // Index 299, the last entry. GetMultiLanguageText returns an empty string for index 300
        // and above.
        InGameMissionMessage.Add("Destroy 1 Large purse within 45 second");

        // Each kind is added once per language, and Dictionary.Add throws ArgumentException on a
        // repeated key. The lists are stored by reference, so a later change to one of them
        // through LocalizeLanguage shows up in lookups.
        English.Add(E_H_MULTILANGUAGE_KIND.E_MESSAGE, Message);
        English.Add(E_H_MULTILANGUAGE_KIND.E_SETTING_MESSAGE, SettingMessage);
        English.Add(E_H_MULTILANGUAGE_KIND.E_TOWER_MESSAGE, TowerMessage);
        English.Add(E_H_MULTILANGUAGE_KIND.E_SHOP_MESSAGE, ShopMessage);
        English.Add(E_H_MULTILANGUAGE_KIND.E_MISSION_MESSAGE, MissionMessage); 
        English.Add(E_H_MULTILANGUAGE_KIND.E_INGAMEMISSION_MESSAGE, InGameMissionMessage); 

        // Registers the table under the exact key "English", the same name GetMultiLanguageText
        // falls back to. The dictionary uses the default case-sensitive string comparison, so a
        // stored "english" would not match.
        LocalizeLanguage.Add("English", English);
    }

    /// <summary>
    /// Builds the Korean table with the same six kinds and the same list layout as the English
    /// method. It differs in a few entries and in the length of the shop list. After both methods
    /// run, LocalizeLanguage holds the two keys "English" and "Korean".
    /// </summary>
    void InitKoreanLanguage()
    {
        // Kept separate from the English inner map, so editing one language's lists never touches
        // the other.
        Dictionary<E_H_MULTILANGUAGE_KIND, List<string>>    Korean = new Dictionary<E_H_MULTILANGUAGE_KIND, List<string>>();
        List<string>                                        Message = new List<string>();
        List<string>                                        SettingMessage = new List<string>();
        List<string>                                        TowerMessage = new List<string>();
        List<string>                                        ShopMessage = new List<string>();
        List<string>                                        MissionMessage = new List<string>();
        List<string>                                        InGameMissionMessage = new List<string>();

        /* Basic Message */
        Message.Add("Client version has been updated\nPlease update your game");
        // Basic messages again hold 22 entries in the English order, so a basic message index
        // gives the matching entry in either language.
        Message.Add("Your account has been accessed from another device\nAfter a while, go to the title screen");
        Message.Add("Are you sure you want to quit?");
        Message.Add("No more Life\nWould you like to buy a Life?");
        Message.Add("Which method you want to buy?");
        Message.Add("Disconnected with server\nDo you want to try it agian?");
        Message.Add("Are you sure to reset your data?\nAll data will be deleted");
        Message.Add("All data is deleted\nGo to the title screen");
        Message.Add("Exceed the maximum value\nOrder is canceled");
        Message.Add("Warning!\nAbnormal data was detected");
        Message.Add("You will lose one life");
        Message.Add("No More Stage. Stay tuned next Update.");
        Message.Add("Completed Sharing on Facebook wall.");
        Message.Add("You are logged into the server.");
        Message.Add("Receiving data from the server");
        Message.Add("Now Loading... Please Wait");
        Message.Add("Receiving user information.");
        Message.Add(" Hours Left");
        Message.Add(" Days Left");
        Message.Add("Infinite");
        Message.Add("Receiving ranking information.");
        Message.Add("Receiving friend information.");

        /* Setting Messge */
        SettingMessage.Add("Earned medals");
        // Setting messages again hold 18 entries: counters at 0 to 4, tips at 5 to 8, mode pairs
        // at 9 to 16 and index 17 last. Here the tips follow without a blank line, which does not
        // change numbering.
        SettingMessage.Add("Earned stars");
        SettingMessage.Add("Destroyed objects");
        SettingMessage.Add("Earned coins");
        SettingMessage.Add("Killed Monsters");
        SettingMessage.Add("Point tower, you can upgrade and sell it");
        SettingMessage.Add("Arrow appears above the tower,\nthat means you have enough money to upgrade.");
        SettingMessage.Add("Destory props in the game\nwill receive \nbonus money.");
        SettingMessage.Add("Touch the monster, you can let towers to attack selected priority monster!");

        SettingMessage.Add("Adventure");
        SettingMessage.Add("Protect Panda from monsters attack and kill monsters");
        SettingMessage.Add("Boss");
        SettingMessage.Add("Kill all monsters in\nlimited time");
        SettingMessage.Add("Siege");
        SettingMessage.Add("Destory Enemy Fortress\nto victory");
        SettingMessage.Add("Random");
        SettingMessage.Add("Create tower randomly\nand Try your Luck");
        SettingMessage.Add("Earned objects");

        /* Tower Messge */
        TowerMessage.Add("This is a basic tower. Max level tower will got extra damage effect.");
        // Tower texts hold 16 entries, as in English. Index 8, a few Adds below, has its own
        // wording.
        TowerMessage.Add("Targeted monster moves slowly.");
        TowerMessage.Add("The star bullet damages the wide area.");
        TowerMessage.Add("Burn around and damage nearby monsters.");
        TowerMessage.Add("This is a laser tower. Max level tower attacks multiple monsters.");
        TowerMessage.Add("Attack an entire lane of monsters and make them moving slowly.");
        TowerMessage.Add("By range attack, Monsters move slowly.");
        TowerMessage.Add("Attack an entire lane of monsters and make them explode.");
        TowerMessage.Add("Attact multiple monsters in a same time and get sustained damage.");
        TowerMessage.Add("Laser spear an entire lane of monsters fastly.");
        TowerMessage.Add("This tower shots screws on both side in the same time with stun chance.");
        TowerMessage.Add("By attack targeted for a while,it gets a chance to shot pillar of fire");
        TowerMessage.Add("The bullet attacks in a super range and be separated tiny boom.");
        TowerMessage.Add("This tower shots spike bullets to whole direction.");
        TowerMessage.Add("This tower earns some gold by attack from targeted monter.");
        TowerMessage.Add("Freeze around and damage nearby monsters.");

        /* Shop Message */
        ShopMessage.Add("Dadly Damanged all monsters of the screen!");
        // Shop texts here hold 6 entries. Indexes 0 to 4 line up with the English items, though
        // the wording differs at indexes 0 and 2.
        ShopMessage.Add("Case of emergency, you can restore extra one life point to injured Panda.");
        ShopMessage.Add("After using, all the tower attack speed doubled for a second!");
        ShopMessage.Add("Freeze all the monsters on the screen will be in place for a second!");
        ShopMessage.Add("Slow the movement speed of all monsters on the screen for a second!");
        // This extra entry is last, so it does not shift indexes 0 to 4. Placing it earlier would
        // make the two languages disagree on every later shop index.
        ShopMessage.Add("Will be kept for 3 days");

        /* Mission Message */
        MissionMessage.Add("Protect panda until / Wave. ");
        // Mission texts hold 12 entries, laid out index for index like English, including the "/"
        // at indexes 0 and 2.
        MissionMessage.Add("Destroy a castle");
        MissionMessage.Add("Please kill the boss within / second");
        MissionMessage.Add("Please touch the void build a new tower");
        MissionMessage.Add("Touch built towers, upgrade to next step");
        MissionMessage.Add("Tower is automatically attack enemies within a distance matters");
        MissionMessage.Add("By directly touching the enemies or objects can serve as a force attack target.");
        MissionMessage.Add("If you touch the target again this target can not be activated");
        MissionMessage.Add("Trophy");
        MissionMessage.Add("Coin\nMission");
        MissionMessage.Add("Item");
        MissionMessage.Add("2x play button\nPause button\nMenu button");

        // In-game missions again hold 300 entries, indexes 0 to 299, laid out like the English
        // list, so a mission index names the same goal in either language.
        InGameMissionMessage.Add("Build 5 SeedShooter (Max Level)");
        InGameMissionMessage.Add("Use SeedShooter to kill 50 monsters");
        InGameMissionMessage.Add("Destroy 1 Mushroom");
        InGameMissionMessage.Add("Build a MudShooter (Max Level)");
        InGameMissionMessage.Add("Use SeedShooter to kill 50 monsters");
        InGameMissionMessage.Add("Destroy 2 Mushroom");
        InGameMissionMessage.Add("Build 6 StarAngel (Max Level)");
        InGameMissionMessage.Add("Build 2 MudShooter (Max Level)");
        InGameMissionMessage.Add("Destroy 2 Picket");
        InGameMissionMessage.Add("Build 7 StarAngel. (Max Level)");
        InGameMissionMessage.Add("Use SeedShooter to kill 80 monsters."); 
        InGameMissionMessage.Add("Destroy 4 Picket"); 
        InGameMissionMessage.Add("Build 2 SeedShooter (Max Level)");
        InGameMissionMessage.Add("Destroy 2 Pumpkin");
        InGameMissionMessage.Add("Find 3 StarAngel hidden in Structs");
        InGameMissionMessage.Add("Don't build DragoLarva more than 4");
        InGameMissionMessage.Add("Use StarAngel to kill 100 monsters");
        InGameMissionMessage.Add("Destroy 5 Mushroom");
        InGameMissionMessage.Add("Build 6 LaserSkull (Max Level)");
        InGameMissionMessage.Add("Destroy 8 Acorn");
        InGameMissionMessage.Add("To earn 2000 Coin within 120 second");
        InGameMissionMessage.Add("Build 3 MudShooter (Max Level)");
        InGameMissionMessage.Add("Find 3 SeedShooter hidden in Structs");
        InGameMissionMessage.Add("Find 3 StarAngel hidden in Structs within 120 second");
        InGameMissionMessage.Add("Use SeedShooter to kill 100 monsters");
        InGameMissionMessage.Add("Find 8 MudShooter hidden in Structs");
        InGameMissionMessage.Add("Destroy 3 Windmill");
        InGameMissionMessage.Add("Build 2 WindBuster (Max Level)");
        InGameMissionMessage.Add("Use WindBuster to kill 80 monsters");
        InGameMissionMessage.Add("Find 6 hidden Tower in Structs");
        InGameMissionMessage.Add("Build 6 SeedShooter (Max Level)");
        InGameMissionMessage.Add("Use StarAngel to kill 90 monsters");
        InGameMissionMessage.Add("Build 2 WindBuster (Max Level)");
        InGameMissionMessage.Add("Build 8 LaserSkull (Max Level)");
        InGameMissionMessage.Add("Build 2 WindBuster (Max Level)");
        InGameMissionMessage.Add("Destroy 2 Mushroom within 60 second");
        InGameMissionMessage.Add("Don't build WindBuster more than 2");
        InGameMissionMessage.Add("Use StarAngel to kill 150 monsters");
        InGameMissionMessage.Add("Destroy 4 Small Purse and 4 Large Purse");
        InGameMissionMessage.Add("Destroy 2 Small Purse");
        InGameMissionMessage.Add("Find 10 Tower hidden in Structs");
        InGameMissionMessage.Add("To earn 3000 Coin within 120 second");
        InGameMissionMessage.Add("Don't build SeedShooter more than 4");
        InGameMissionMessage.Add("Don't build LaserSkull more than 2");
        InGameMissionMessage.Add("Destroy 19 structs Structs within 180 second");
        InGameMissionMessage.Add("Use GasTrooper to kill 50 monsters");
        InGameMissionMessage.Add("Build 7 DragoLarva (Max Level)");
        InGameMissionMessage.Add("Destroy 3 Sandcastle within 180 second");
        InGameMissionMessage.Add("Use SeedShooter to kill 30 monsters");
        InGameMissionMessage.Add("Don't build WindBuster more than 3");
        InGameMissionMessage.Add("Destroy 2 Sandcastle within 99 second");
        InGameMissionMessage.Add("Use MudShooter to kill 30 monsters");
        InGameMissionMessage.Add("Don't build DragoLarva more than 6");
        InGameMissionMessage.Add("Destroy 3 Sandcastle within 120 second");
        InGameMissionMessage.Add("Use DragoLarva to kill 50 monsters");
        InGameMissionMessage.Add("Build 6 DragoLarva (Max Level)");
        InGameMissionMessage.Add("To earn 1200 Coin within 99 second");
        InGameMissionMessage.Add("Use LaserSkull to kill 100 monsters");
        InGameMissionMessage.Add("Don't build Firering more than 5");
        InGameMissionMessage.Add("Destroy 1 Sandwall within 240 second");
        InGameMissionMessage.Add("Use StarAngel to kill 30 monsters");
        InGameMissionMessage.Add("Don't build SeedShooter more than 1");
        InGameMissionMessage.Add("Destroy 4 Sandcastles within 180 second");
        InGameMissionMessage.Add("Use DragoLarva to kill 120 monsters");
        InGameMissionMessage.Add("Build 4 Firering (Max Level)");
        InGameMissionMessage.Add("Destroy 3 Tubes within 180 second");
        InGameMissionMessage.Add("Use StarAngel to kill 30 monsters");
        InGameMissionMessage.Add("Don't build SeedShooter more than 2");
        InGameMissionMessage.Add("Destroy 4 Sandcastles within 120 second");
        InGameMissionMessage.Add("Use WindBuster to kill 30 monsters");
        InGameMissionMessage.Add("Don't build Firering more than 8");
        InGameMissionMessage.Add("Destroy 2 Buckets within 220 second");
        InGameMissionMessage.Add("Use Thunderer to kill 120 monsters");
        InGameMissionMessage.Add("Build 6 Firering (Max Level)");
        InGameMissionMessage.Add("Destroy 1 Sandcastle within 90 second");
        InGameMissionMessage.Add("Use Thunderer to kill 90 monsters");
        InGameMissionMessage.Add("Don't build MudShooter");
        InGameMissionMessage.Add("Find 8 hidden DragoLarvas in Structs within 70 second");
        InGameMissionMessage.Add("Use WindBuster to kill 130 monsters");
        InGameMissionMessage.Add("Don't build WindBuster more than 1");
        InGameMissionMessage.Add("Find 2 hidden Thunderer in Structs within 120 second");
        InGameMissionMessage.Add("Find 8 hidden LaserSkull in Structs.");
        InGameMissionMessage.Add("Don't build StarAngel more than 2");
        InGameMissionMessage.Add("Find 12 hidden LaserSeals in Structs within 60 second");
        InGameMissionMessage.Add("Kill 200 Monsters");
        InGameMissionMessage.Add("Find 3 hidden LaserSeals in Structs within 180 second");
        InGameMissionMessage.Add("Destroy 3 Buckets within 120 second");
        InGameMissionMessage.Add("Use Thunderer to kill 100 monsters");
        InGameMissionMessage.Add("Destroy all structs within 350 second");
        InGameMissionMessage.Add("To earn 4500 Coin within 190 second");
        InGameMissionMessage.Add("Don't build DragoLarva more than 2");
        InGameMissionMessage.Add("Use Frogger to kill 150 monsters");
        InGameMissionMessage.Add("Destroy 5 Starcookies within 150 second");
        InGameMissionMessage.Add("Use SeedShooter to kill 100 monsters");
        InGameMissionMessage.Add("Use LaserSeal to kill 100 monsters");
        InGameMissionMessage.Add("Find 20 hidden Tower in Structs within 60 second");
        InGameMissionMessage.Add("Don't build Frogger more than 2");
        InGameMissionMessage.Add("Destroy 10 structs within 60 second");
        InGameMissionMessage.Add("Find 6 hidden Thunderer in Structs within 140 second");
        InGameMissionMessage.Add("Build 5 Salamander (Max Level)");
        InGameMissionMessage.Add("Don't build WindBuster");
        InGameMissionMessage.Add("Use Salamander to kill 140 monsters");
        InGameMissionMessage.Add("Don't build Salamander more than 2");
        InGameMissionMessage.Add("Use Salamander to kill 120 monsters");
        InGameMissionMessage.Add("Destroy 4 Starcookie");
        InGameMissionMessage.Add("Use StarAngel to kill 12 monsters");
        InGameMissionMessage.Add("Use Frogger to kill 12 monsters");
        InGameMissionMessage.Add("Find 5 hidden TimeUp item in Structs");
        InGameMissionMessage.Add("Build 4 Pumpkin (Max Level)");
        InGameMissionMessage.Add("Use Pumpkin to kill 150 monsters");
        InGameMissionMessage.Add("Destroy 7 Beans within 120 second");
        InGameMissionMessage.Add("Don't build LaserSeal more than 2");
        InGameMissionMessage.Add("Use Thunderer to kill 120 monsters");
        InGameMissionMessage.Add("Destroy 4 Small Purse and 4 Large Purse");
        InGameMissionMessage.Add("Use SeedShooter to kill 150 monsters");
        InGameMissionMessage.Add("Use Frogger to kill 220 monsters");
        InGameMissionMessage.Add("Destroy 10 Beans within 240 second");
        InGameMissionMessage.Add("Don't build Firering more than 4");
        InGameMissionMessage.Add("Find 30 hidden Tower in Structs within 220 second");
        InGameMissionMessage.Add("To earn 9999 Coin within 120 second");
        InGameMissionMessage.Add("Build 5 Spikefish (Max Level)");
        InGameMissionMessage.Add("Use SeedShooter to kill 80 monsters");
        InGameMissionMessage.Add("Destroy 11 Beans within 240 second.");
        InGameMissionMessage.Add("Don't build LaserSeal");
        InGameMissionMessage.Add("Use Salamander to kill 100 monsters");
        InGameMissionMessage.Add("Destroy 2 Beans within 150 second");
        InGameMissionMessage.Add("Don't build GasTrooper");
        InGameMissionMessage.Add("Use Spikefish to kill 60 monsters");
        InGameMissionMessage.Add("Destroy 30 structs within 200 second");
        InGameMissionMessage.Add("Build 3 WindBuster (Max Level)");
        InGameMissionMessage.Add("Use Frogger to kill 100 monsters");
        InGameMissionMessage.Add("To earn 12000 Coin within 240 second");
        InGameMissionMessage.Add("Kill 300 monsters");
        InGameMissionMessage.Add("Find 15 hidden Towers in Structs within 200 second");
        InGameMissionMessage.Add("Destroy 4 Donuts within 200 second");
        InGameMissionMessage.Add("Use SeedShooter to kill 240 monsters");
        InGameMissionMessage.Add("Use WindBuster to kill 200 monsters");
        InGameMissionMessage.Add("Destroy 6 Beans within 240 second");
        InGameMissionMessage.Add("Use LaserSeal to kill 160 monsters");
        InGameMissionMessage.Add("Find 10 hidden Towers in Structs within 160 second");
        InGameMissionMessage.Add("Destroy 2 Biscuitss within 220 second");
        InGameMissionMessage.Add("Use SeedShooter to kill 30 monsters");
        InGameMissionMessage.Add("Find 16 hidden Tower item in Structs within 150 second");
        InGameMissionMessage.Add("To earn 20000 Coin within 120 second");
        InGameMissionMessage.Add("Don't build GasTrooper more than 2");
        InGameMissionMessage.Add("Destroy 5 Purses within 420 second");
        InGameMissionMessage.Add("Destroy 1 Castle within 15 minute");
        InGameMissionMessage.Add("Don't build MudShooter");
        InGameMissionMessage.Add("Use Pumpkin to kill 100 monsters");
        InGameMissionMessage.Add("Find 12 hidden Towers in Structs within 300 second");
        InGameMissionMessage.Add("Use Salamander to kill 150 monsters");
        InGameMissionMessage.Add("Don't build GasTrooper more than 1");
        InGameMissionMessage.Add("To earn 9000 Coin within 240 second");
        InGameMissionMessage.Add("Use Salamander to kill 20 monsters");
        InGameMissionMessage.Add("Don't build LaserSkull more than 1");
        InGameMissionMessage.Add("Find hidden Bomb in Structs within 30 second");
        InGameMissionMessage.Add("Don't build GasTrooper more than 1");
        InGameMissionMessage.Add("Destroy 3 Violins within 140 second");
        InGameMissionMessage.Add("Destroy all structs within 320 second");
        InGameMissionMessage.Add("Use LaserSeal to kill 150 monsters");
        InGameMissionMessage.Add("Don't build GasTrooper more than 1");
        InGameMissionMessage.Add("Destroy 2 Harps within 300 second");
        InGameMissionMessage.Add("Use StarAngel to kill 50 monsters");
        InGameMissionMessage.Add("Destroy Castle within 15 minute");
        InGameMissionMessage.Add("Destroy all structs within 400 second");
        InGameMissionMessage.Add("Build 5 SeedShooter (Max Level)");
        InGameMissionMessage.Add("Build 1 LaserSeal (Max Level)");
        InGameMissionMessage.Add("Destroy 2 Harp within 20 second");
        InGameMissionMessage.Add("Use Thunderer to kill 90 monsters");
        InGameMissionMessage.Add("Destroy 5 Trumpet within 200 second");
        InGameMissionMessage.Add("Destroy all structs within 240 second");
        InGameMissionMessage.Add("Don't build GasTrooper more than 2");
        InGameMissionMessage.Add("Destroy all structs within 240 second");
        InGameMissionMessage.Add("To earn 10000 Coin within 240 second");
        InGameMissionMessage.Add("Use SeedShooter to kill 70 monsters");
        InGameMissionMessage.Add("Use WindBuster to kill 50 monsters");
        InGameMissionMessage.Add("Destroy all structs within 200 second");
        InGameMissionMessage.Add("Don't build WindBuster more than 1");
        InGameMissionMessage.Add("Destroy Castle within 12 minute");
        InGameMissionMessage.Add("Destroy 4 Violin within 360 second");
        InGameMissionMessage.Add("Use WindBuster to kill 50 monsters");
        InGameMissionMessage.Add("Destroy 1 Large Purse within 80 second");
        InGameMissionMessage.Add("Destroy all structs within 150 second");
        InGameMissionMessage.Add("Use SeedShooter to kill 90 monsters");
        InGameMissionMessage.Add("Use LaserSeal to kill 60 monsters");
        InGameMissionMessage.Add("Destroy 8 Middle structs within 200 second");
        InGameMissionMessage.Add("Use WindBuster to kill 50 monsters");
        InGameMissionMessage.Add("Use LaserSeal to kill 150 monsters");
        InGameMissionMessage.Add("Destroy all structs within 200 second");
        InGameMissionMessage.Add("Use SeedShooter to kill 90 monsters");
        InGameMissionMessage.Add("Destroy all structs within 280 second");
        InGameMissionMessage.Add("Find 1 hidden GasTrooper in Structs within 30 second");
        InGameMissionMessage.Add("Use DragoLarva to kill 200 monsters");
        InGameMissionMessage.Add("Kill 250 monsters");
        InGameMissionMessage.Add("Destroy 2 Large Purse within 150 second");
        InGameMissionMessage.Add("Don't build SeedShooter");
        InGameMissionMessage.Add("Don't build GasTrooper more than 2");
        InGameMissionMessage.Add("Destroy all structs within 200 second");
        InGameMissionMessage.Add("Don't build GasTrooper more than 1");
        InGameMissionMessage.Add("Find 7 hidden Tower in Structs within 130 second");
        InGameMissionMessage.Add("Destroy 2 Pumpkinface within 65 second");
        InGameMissionMessage.Add("Don't build DragoLarva more than 4");
        InGameMissionMessage.Add("Don't build WindBuster more than 3");
        InGameMissionMessage.Add("Find 4 hidden Tower in Structs within 110 second");
        InGameMissionMessage.Add("Use SeedShooter to kill 80 monsters");
        InGameMissionMessage.Add("Destroy 1 Large Purse within 150 second+");
        InGameMissionMessage.Add("Destroy all structs within 290 second");
        InGameMissionMessage.Add("Don't build SeedShooter");
        InGameMissionMessage.Add("Find 1 hidden GasTrooper in Structs within 120 second");
        InGameMissionMessage.Add("Destroy all structs within 180 second");
        InGameMissionMessage.Add("Don't build MudShooter more than 3");
        InGameMissionMessage.Add("Use StarAngel to kill 80 monsters");
        InGameMissionMessage.Add("Destroy all structs within 260 second");
        InGameMissionMessage.Add("Don't build Salamander more than 6");
        InGameMissionMessage.Add("Destroy 6 Lamps within 210 second");
        InGameMissionMessage.Add("Destroy Castle within 15 minute");
        InGameMissionMessage.Add("Use LaserSkull to kill 10 monsters");
        InGameMissionMessage.Add("Find 3 hidden Bomb in Structs within 30 second");
        InGameMissionMessage.Add("Find 6 hidden Tower in Structs within 99 second");
        InGameMissionMessage.Add("Don't build GasTrooper");
        InGameMissionMessage.Add("Use Thunderer to kill 100 monsters");
        InGameMissionMessage.Add("Destroy 5 Sickles within 200 second");
        InGameMissionMessage.Add("Use SeedShooter to kill 300 monsters");
        InGameMissionMessage.Add("Destroy 3 Crosses within 160 second");
        InGameMissionMessage.Add("Destroy Castle within 15 minute");
        InGameMissionMessage.Add("Use Salamander to kill 80 monsters");
        InGameMissionMessage.Add("Find 2 hidden Salamander in Structs within 200 second");
        InGameMissionMessage.Add("Destroy 2 Lamps within 75 second");
        InGameMissionMessage.Add("Build 4 Magneticker (Max Level)");
        InGameMissionMessage.Add("Find 8 Frogger hidden in Structs");
        InGameMissionMessage.Add("Find 9 hidden TimeUp items in Structs within 130 second");
        InGameMissionMessage.Add("Don't build MudShooter more than 2");
        InGameMissionMessage.Add("Destroy all structs within 250 second");
        InGameMissionMessage.Add("Destroy 1 Pumpkinface within 130 second");
        InGameMissionMessage.Add("Use LaserSkull to kill 150 monsters");
        InGameMissionMessage.Add("Don't build GasTrooper");
        InGameMissionMessage.Add("Destroy all structs within 300 second");
        InGameMissionMessage.Add("Build 10 Salamander (Max Level)");
        InGameMissionMessage.Add("Use LaserSeal to kill 90 monsters");
        InGameMissionMessage.Add("Destroy all structs within 100 second");
        InGameMissionMessage.Add("Use WindBuster to kill 70 monsters");
        InGameMissionMessage.Add("Don't build GasTrooper more than 1");
        InGameMissionMessage.Add("Destroy 2 BrownPlanets within 210 second");
        InGameMissionMessage.Add("Use StarAngel to kill 100 monsters");
        InGameMissionMessage.Add("Don't build Creamer more than 2");
        InGameMissionMessage.Add("Destroy all structs within 320 second");
        InGameMissionMessage.Add("Use Thunderer to kill 10 monsters");
        InGameMissionMessage.Add("Don't build GasTrooper more than 1");
        InGameMissionMessage.Add("Destroy all structs within 240 second");
        InGameMissionMessage.Add("Use Spikefish to kill 180 monsters");
        InGameMissionMessage.Add("Don't build GasTrooper more than 1");
        InGameMissionMessage.Add("Destroy 4 Blueholes within 230 second");
        InGameMissionMessage.Add("Use Creamer to kill 20 monsters");
        InGameMissionMessage.Add("Destroy 7 Brwonplanets within 210 second");
        InGameMissionMessage.Add("Destroy Castle within 800 second");
        InGameMissionMessage.Add("Use SeedShooter to kill 100 monsters");
        InGameMissionMessage.Add("Find 4 hidden Salamander in Structs within 160 second");
        InGameMissionMessage.Add("Destroy 8 Blueholes within 180 second");
        InGameMissionMessage.Add("Destroy 2 Brownplanets within 260 second");
        InGameMissionMessage.Add("Find 2 hidden Spikefish in Structs within 200 second");
        InGameMissionMessage.Add("Use Magneticker to kill 40 monsters");
        InGameMissionMessage.Add("Don't build LaserSkull more than 3");
        InGameMissionMessage.Add("Destroy 2 Blueholes within 80 second");
        InGameMissionMessage.Add("Destroy all structs within 150 second");
        InGameMissionMessage.Add("Don't build Frogger more than 1");
        InGameMissionMessage.Add("Find 2 hidden Salamander in Structs within 210 second");
        InGameMissionMessage.Add("Destroy all structs within 290 second");
        InGameMissionMessage.Add("Don't build DragoLarva more than 4");
        InGameMissionMessage.Add("Destroy 5 Strawberry within 110 second");
        InGameMissionMessage.Add("Destroy all structs within 400 second");
        InGameMissionMessage.Add("Use Thunderer to kill 60 monsters");
        InGameMissionMessage.Add("Destroy 1 Bluemoons within 150 second");
        InGameMissionMessage.Add("Destroy all structs within 300 second");
        InGameMissionMessage.Add("Don't build GasTrooper more than 1");
        InGameMissionMessage.Add("Find 1 hidden Bomb in Structs within 60 second");
        InGameMissionMessage.Add("Destroy 1 Chocoplanets within 220 second");
        InGameMissionMessage.Add("Kill 300 Monsters");
        InGameMissionMessage.Add("Find 1 hidden Bomb in Structs within 60 second");
        InGameMissionMessage.Add("Destroy 1 Chocoplanets within 220 second");
        InGameMissionMessage.Add("Use SeedShooter to kill 40 monsters");
        InGameMissionMessage.Add("Find 5 hidden Bomb in Structs within 60 second");
        InGameMissionMessage.Add("Destroy all structs within 180 second");
        InGameMissionMessage.Add("Use SeedShooter to kill 5 monsters");
        InGameMissionMessage.Add("Destroy 4 Brownplanets within 80 second");
        InGameMissionMessage.Add("Find 16 hidden Towers in Structs within 80 second");
        InGameMissionMessage.Add("Don't build DragoLarva more than 5");
        InGameMissionMessage.Add("Find 2 hidden GasTrooper in Structs within 60 second");
        InGameMissionMessage.Add("Destroy 5 Strawberries within 210 second");
        InGameMissionMessage.Add("Don't build DragoLarva more than 2");
        InGameMissionMessage.Add("Find 1 hidden Bomb in Structs within 90 second");
        InGameMissionMessage.Add("Destroy 12 Strawberries within 200 second");
        InGameMissionMessage.Add("Don't build SeedShooter more than 5");
        InGameMissionMessage.Add("Find 1 hidden Bomb in Structs within 130 second");
        InGameMissionMessage.Add("Destroy 4 Brownplanets within 220 second");
        InGameMissionMessage.Add("Don't build GasTrooper more than 1");
        InGameMissionMessage.Add("Destroy 7 Strawberries within 300 second");
        InGameMissionMessage.Add("Destroy Castle within 25 minute");
        InGameMissionMessage.Add("Don't build SeedShooter");
        InGameMissionMessage.Add("Don't build Salamander more than 9");
        // Index 299, the last in-game mission for this language.
        InGameMissionMessage.Add("Destroy 1 Large purse within 45 second");

        // These are the same six kinds as in English, so switching language never reaches a
        // missing kind. A kind added to only one language would throw KeyNotFoundException when
        // looked up in the other.
        Korean.Add(E_H_MULTILANGUAGE_KIND.E_MESSAGE, Message);
        Korean.Add(E_H_MULTILANGUAGE_KIND.E_SETTING_MESSAGE, SettingMessage);
        Korean.Add(E_H_MULTILANGUAGE_KIND.E_TOWER_MESSAGE, TowerMessage);
        Korean.Add(E_H_MULTILANGUAGE_KIND.E_SHOP_MESSAGE, ShopMessage);
        Korean.Add(E_H_MULTILANGUAGE_KIND.E_MISSION_MESSAGE, MissionMessage);
        Korean.Add(E_H_MULTILANGUAGE_KIND.E_INGAMEMISSION_MESSAGE, InGameMissionMessage); 

        // Added after English. Dictionary.Add would fail if "Korean" were already present, but
        // Awake creates a new outer dictionary right before it calls both init methods.
        LocalizeLanguage.Add("Korean", Korean);
    }

    /// <summary>
    /// Returns the text for a message kind and index in the current language. It returns an empty
    /// string when the index is negative or past the end of that list. Example: with no saved
    /// language, kind E_MESSAGE and index 2 first set the language to English, then find the
    /// 22-entry list and return its third entry, "Are you sure you want to quit?". An unknown
    /// language name, or a call after OnDestroy, throws from the dictionary lookup instead of
    /// returning empty.
    /// </summary>
    public string GetMultiLanguageText(E_H_MULTILANGUAGE_KIND eKind, int nNum)
    {
        // Any negative index returns empty before the dictionary is touched, so it works even when
        // no language is set.
        if (nNum <= -1) return string.Empty;

        // Falls back to English by writing the field, not the property. PlayerPrefs stays unset,
        // so the next launch starts empty and falls back the same way until the language property
        // is assigned.
        if (sCurLanguage == string.Empty)
        { sCurLanguage = "English"; }

        // The per-language lists are not all the same length. Shop text has 5 in English and 6 in
        // Korean. So an index that finds text in one language can come back empty in the other,
        // for example shop index 5.
        if (nNum >= LocalizeLanguage[sCurLanguage][eKind].Count)
        { return string.Empty; }

        // Any missing language or kind would already have thrown on the Count check above. The
        // bounds are also checked there, so this line only reads.
        return LocalizeLanguage[sCurLanguage][eKind][nNum];
    }

    /// <summary>
    /// Picks RatioScaleVec from the current aspect ratio category. Only x changes between cases, so
    /// the vector acts as a horizontal factor with y and z at 1. Example: on 16:9, x becomes 0.95,
    /// so a width of 100 scaled by it becomes 95. On 16:10, x becomes 1.5, giving 150.
    /// </summary>
    public void SetRatio()
    {
        // Asks AspectRatios again instead of reading Ratio, so the result follows the screen at
        // call time even if Ratio has been assigned since.
        switch(AspectRatios.GetAspectRatio())
        {
            // 4:3 and 5:4 keep the unscaled (1, 1, 1) of the ratios not listed.
            case AspectRatio.Aspect4by3:
                RatioScaleVec.x = 1.0f;
                RatioScaleVec.y = 1.0f;
                RatioScaleVec.z = 1f;
                break;
            case AspectRatio.Aspect5by4:
                RatioScaleVec.x = 1.0f;
                RatioScaleVec.y = 1.0f;
                RatioScaleVec.z = 1f;
                break;
            // 16:9 narrows x to 0.95, the only factor below 1.
            case AspectRatio.Aspect16by9:
                RatioScaleVec.x = 0.95f;
                RatioScaleVec.y = 1.0f;
                RatioScaleVec.z = 1f;
                break;
            // 16:10 stretches x by 1.5, the largest factor. It is also the category Ratio starts
            // with before Awake overwrites it.
            case AspectRatio.Aspect16by10:
                RatioScaleVec.x = 1.5f;
                RatioScaleVec.y = 1.0f;
                RatioScaleVec.z = 1f;
                break;
            // 3:2 stretches x by 1.12.
            case AspectRatio.Aspect3by2:
                RatioScaleVec.x = 1.12f;
                RatioScaleVec.y = 1.0f;
                RatioScaleVec.z = 1f;
                break;
            // This named resolution category gets its own x factor of 1.03, kept apart from the
            // ratio-based cases.
            case AspectRatio.AspectCustom1024x600:
                RatioScaleVec.x = 1.03f;
                RatioScaleVec.y = 1.0f;
                RatioScaleVec.z = 1f;
                break;
            // 800x480 keeps x at 1, the same as the unlisted ratios.
            case AspectRatio.AspectCustom800x480:
                RatioScaleVec.x = 1.0f;
                RatioScaleVec.y = 1.0f;
                RatioScaleVec.z = 1f;
                break;
            // AspectOthers and the default branch both give (1, 1, 1), so any category not listed
            // leaves the scale unchanged rather than at the initial zero vector.
            case AspectRatio.AspectOthers:
                RatioScaleVec.x = 1.0f;
                RatioScaleVec.y = 1.0f;
                RatioScaleVec.z = 1f;
                break;
            default:
                RatioScaleVec.x = 1.0f;
                RatioScaleVec.y = 1.0f;
                RatioScaleVec.z = 1f;
                break;
        }
        
    }
}
