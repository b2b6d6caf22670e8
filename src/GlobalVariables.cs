/*
 * Holds game-wide tuning values as const and static members, and on startup loads four sprite sets
 * into static dictionaries keyed by sprite name. Awake registers the component as activeObject,
 * renames its GameObject to the class name and keeps it alive across scene loads. Because the
 * dictionaries are static and filled only while empty, a second instance reuses sprites already
 * loaded instead of reading the Resources folders again.
 */
using UnityEngine;
using System.Collections.Generic;

public class GlobalVariables : MonoBehaviour {
	public const string rateAppURLAndriod = "https://play.google.com/store/apps/details?id=com.Jewel.Mystery.Deluxe.Match";
	public const string rateAppURLIOS = "https://itunes.apple.com/us/app/jewel-mystery-deluxe-match/id1116703512?ls=1&mt=8";

	/// <summary>
	/// Each of these six strings is a fixed prefix plus one entry of packageNamesIOS, in the same
	/// order, so editing one list without the other loses that correspondence.
	/// </summary>
	public static string smallCoinPackPrice = "mysterysmall";
	public static string mediumCoinPackPrice = "mysterymedium";
	public static string largeCoinPackPrice = "mysterylarge";
	public static string megaCoinPackPrice = "mysterymega";
	public static string gigaCoinPackPrice = "mysterygiga";
	public static string teraCoinPackPrice = "mysterytera";

	public static string[] packageNamesIOS = new string[]{"small","medium","large","mega","giga","tera"};

	public const string returnToMapCMSstring = "BackToMenu";
	public const string exitCMSstring = "Exit";
	public const string pauseCMSstring = "Pause";
	public const string levelCMSstring = "Level";
	public const string startCMSstring = "Start";
	public const string watchVideoCMSstring = "Reward";

	public const int showAdsAfterLevel = 9;

	public const int startAP = 20;
	public const int intervalForAP = 10;
	public const int startEvo1 = 0;
	public const int startEvo2 = 8;

	/// <summary>
	/// LanguageManager sizes its default characterName array with this constant, so that array's
	/// initializer has to list exactly this many names or the build fails.
	/// </summary>
	public const int numberOfChars = 15;

	public const int defaultDamage = 55;

	public const int numberOfGroups = 5;
	/// <summary>
	/// With numberOfRow this gives a 7 by 7 grid, 49 cells in all.
	/// </summary>
	public const int numberOfCol = 7;
	public const int numberOfRow = 7;
	public const int levelsPerEvolution = 5;

	public const float cellDistance = 0.86f;
	public const float fallingSpeed = 15f;
	public const float rewardSpeed = 1.0f;

	public const float defaultChainWidth = 0.3f;
	public const float attackPrepTime = 0.2f;
	public const float attackChainTime = 0.07f;
	public const float attackBombTime = 0.05f;

	public const float flightBallChar = 0.5f;
	public const float flightReflect = 0.3f;
	public const float flightPowerUp = 0.5f;
	public const float enemyAttackDelay = 0.5f;
	public const float enemyAttackFlight = 0.7f;
	public const float volcanoAttackDelay = 0.5f;
	public const float volcanoAttackFlight = 0.3f;
	public const float deseaseAttackDelay = 0.5f;
	public const float deseaseAttackFlight = 0.5f;
	public const float mobAttackDelay = 0.5f;
	public const float mobAttackFlight = 0.5f;

	public const float shuffleFlight = 0.1f;
	public const float powerUpPrepAnimation = 0.5f;

	/// <summary>
	/// Unlike the const members, these static fields can be reassigned while the game runs, so the
	/// values here are only the starting state.
	/// </summary>
	public static int fullEnergyCost = 3;
	public static int upgradeEnergyCost = 5;
	public static int moreMovesCost = 7;

	public static int energyCostToAddWhenWin = 0;

	/// <summary>
	/// The three coin arrays each hold four entries read by the same index: entry 2 pairs 2300
	/// coins with a cost of 10 and a true good-deal flag.
	/// </summary>
	public static int[] coinsAmounts = new int[]{200,650,2300,4700};
	public static int[] coinsCost = new int[]{1,3,10,20};
	public static bool[] coinsGoodDeal = new bool[]{false, false, true, true};
	public static int dailyCoinsReward = 100;
	public static int dailyCoinsLastReward = 500;
	public static int facebookCoinsReward = 200;

	/// <summary>
	/// gemsAmounts and gemsCost both have six entries that pair by index, for example 65 with
	/// "$9.99"; the costs are display strings, not numbers.
	/// </summary>
	public static int[] gemsAmounts = new int[]{10,30,65,140,400,1000};
	public static string[] gemsCost = new string[]{"$1.99", "$4.99", "$9.99", "$19.99", "$49.99", "$99.99"};
	public static bool[] gemsGoodDeal = new bool[]{false, false, true, false, true};
	public static int[] tokenAmounts = new int[]{ 3 };
	public static int[] tokenCost = new int[]{ 1 };
	public static int[] lotteryChances = new int[]{20,5,80,0,20,150};
    public static int[] coinsRewards = new int[] { 25, 50, 125, 250 };

	public const int crateRewardID = 9;
	public const int crateReward = 1;
	public const int gemRewardID = 10;
	public const int gemReward = 5;
	public const int keyRewardID = 9;
	public const int keyReward = 1;
	public const int zubRewardID = -1;	
	public const int zubReward = 2;
	public const int obstacleRewardID = -1;
	public const int obstacleReward = 0;
	public const int mobRewardID = -1;
	public const int mobReward = 2;
	public const int enemyRewardID1 = 10;
	public const int enemyRewardID2 = -1;
	public const int enemyReward1 = 5;
	public const int enemyReward2 = 0;
	public const int deseaseRewardID = -1;
	public const int deseaseReward = 2;

	public const int numberOfAchivments = 20;

	public const int numberOfLotteryTokensInGift = 1;

	public const int numberOfCoinsInGift = 50;

	public const int charLevelsPerBombLevel = 3;

	public const int charLevelsPerConverterLevel = 3;

	public static bool showAddWhenShowMap = false;

	public static string characterGrowUnlockLevelID = "20";
	public static int neededCoinsAtUnlock = 1100;

	public static string flurryID = "YOUR_FLURRY_API_KEY"; 

    /// <summary>
    /// Each dictionary maps a sprite's asset name to the sprite loaded from the matching
    /// InventoryTools folder in Awake, and stays null until an instance's Awake runs.
    /// </summary>
    public static Dictionary<string,Sprite> inventoryToolsL1;
    public static Dictionary<string, Sprite> inventoryToolsL2;
    public static Dictionary<string, Sprite> inventoryToolsL3;
	public static Dictionary<string, Sprite> inventoryToolsL4;

    public static GlobalVariables activeObject;

    public static bool disableBackBtn = false;

	void Awake(){
		activeObject = this;
		// Gives the object the fixed name "GlobalVariables" whatever it was called in the scene.
		gameObject.name = this.GetType().ToString();

        // Keeps this object when a new scene loads, so the sprite caches survive level changes.
        DontDestroyOnLoad(gameObject);

		// Together with the Count checks below, sprites are loaded only while a dictionary is
		// empty; a later Awake finds them filled and skips loading.
		if(inventoryToolsL1 == null) inventoryToolsL1 = new Dictionary<string, Sprite>();
		if(inventoryToolsL2 == null) inventoryToolsL2 = new Dictionary<string, Sprite>();
		if(inventoryToolsL3 == null) inventoryToolsL3 = new Dictionary<string, Sprite>();
		if(inventoryToolsL4 == null) inventoryToolsL4 = new Dictionary<string, Sprite>();

		if(inventoryToolsL1.Count == 0){
			// Dictionary.Add throws if two sprites in the folder share a name, stopping Awake
			// partway; an empty folder leaves the dictionary empty, so the next Awake tries again.
			foreach(var sprite in Resources.LoadAll<Sprite>("InventoryTools1"))
				inventoryToolsL1.Add(sprite.name,sprite);
			
		}
		if(inventoryToolsL2.Count == 0){
			foreach(var sprite in Resources.LoadAll<Sprite>("InventoryTools2"))
				inventoryToolsL2.Add(sprite.name,sprite);
			
		}		
		if(inventoryToolsL3.Count == 0){
			foreach(var sprite in Resources.LoadAll<Sprite>("InventoryTools3"))
				inventoryToolsL3.Add(sprite.name,sprite);
			
		}
		if(inventoryToolsL4.Count == 0){
			foreach(var sprite in Resources.LoadAll<Sprite>("InventoryTools4"))
				inventoryToolsL4.Add(sprite.name,sprite);
			
		}

	}
}
