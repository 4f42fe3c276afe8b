/*
 * Holds the Play Games setup: leaderboard and achievement ids, a persisted per-collectible count
 * array and a sign-in flag. Start loads the count array from storage, or saves the default array
 * if none is stored, then subscribes to the authentication events and signs in. The static methods
 * read saved progress to unlock achievements, open the saved-games screen and upload a progress
 * string as a saved game.
 */
using UnityEngine;

public class GSConfig : MonoBehaviour
{
	private static GSConfig obj;
    //Leader board detail
    public static string LeaderBoardID = "LEADERBOARD_ID_PLACEHOLDER";

    public static string ACH_1 = "ACHIEVEMENT_ID_1_PLACEHOLDER";
    public static string ACH_2 = "ACHIEVEMENT_ID_2_PLACEHOLDER";
    public static string ACH_3 = "ACHIEVEMENT_ID_3_PLACEHOLDER";
    public static string ACH_4 = "ACHIEVEMENT_ID_4_PLACEHOLDER";
    public static string ACH_5 = "ACHIEVEMENT_ID_5_PLACEHOLDER";
    public static string ACH_6 = "ACHIEVEMENT_ID_6_PLACEHOLDER";
    public static string ACH_7 = "ACHIEVEMENT_ID_7_PLACEHOLDER";
    public static string ACH_8 = "ACHIEVEMENT_ID_8_PLACEHOLDER";
    public static string ACH_9 = "ACHIEVEMENT_ID_9_PLACEHOLDER";
    public static string ACH_10 = "ACHIEVEMENT_ID_10_PLACEHOLDER";
	public static string ACH_11 = "ACHIEVEMENT_ID_11_PLACEHOLDER";
	public static string ACH_12 = "ACHIEVEMENT_ID_12_PLACEHOLDER";
	public static string ACH_13 = "ACHIEVEMENT_ID_13_PLACEHOLDER";
	public static string ACH_14 = "ACHIEVEMENT_ID_14_PLACEHOLDER";
	public static string ACH_15 = "ACHIEVEMENT_ID_15_PLACEHOLDER";


	public static string [] Ach_all = new string[]{

	};

    /// <summary>
    /// Written only by the authentication handlers; it stays false until sign-in succeeds.
    /// </summary>
    public static bool isSignG = false;

	/// <summary>
	/// Eighteen zeros by default; Start replaces it with the stored array when one exists, whatever
	/// its length.
	/// </summary>
	public static int[] objCollectList = new int[18];

	private void Awake(){
		obj = this;
	}

    void Start()
	{
		Debug.Log("------- GSCOnfig start::"+objCollectList.Length);
		print("------- GSCOnfig start 11::"+objCollectList.Length);

		// An empty result means no array was saved yet, so the default is written and the next
		// launch takes the load branch.
		if (PlayerPrefsX.GetIntArray("objCollectedCount").Length > 0) {
			Debug.Log ("--GSConfig already have data");
			objCollectList = PlayerPrefsX.GetIntArray ("objCollectedCount");
		} else {
			Debug.Log ("--GSConfig don't have data");
			PlayerPrefsX.SetIntArray ("objCollectedCount", objCollectList);
		}



		print("------- GSCOnfig start 22::"+objCollectList.Length);

		// The handlers are attached before authenticate so the result event is not missed.
		Prime31.PlayGameServices.authenticationSucceededEvent += authenticationSucceededEvent;
		Prime31.PlayGameServices.authenticationFailedEvent += HandleAuthenticationFailedEvent;
		Prime31.PlayGameServices.authenticate();
    }

    void Update()
	{
    }

    void OnDisable()
	{
        
    }

    void authenticationSucceededEvent(string param)
	{
		isSignG = true;
    }

    void HandleAuthenticationFailedEvent(string param)
	{
        Debug.Log("Sign in failed GPG");
		isSignG = false;
    }


    public static int [] UnlockAchievementLevel = new int[] {5,10,20,40,50,75,90,101,125,150};
    public static int [] UnlockAchievementPowerups = new int[] {50,75,50,5,75};
    public static int [] UnlockAchievementUseBoosters = new int[] {1,3,4,1,4};
    
    /// <summary>
    /// Each threshold is tested on its own, so one call can unlock several achievements. For
    /// example, 31 unlocked levels unlock ACH_1, ACH_2, ACH_3, ACH_4, ACH_6, ACH_7 and ACH_8.
    /// Nothing is recorded locally, so already unlocked achievements are sent again on each call.
    /// </summary>
    public static void CheckAchievments()
    {
        if (PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels) >= 5)
        {
            Prime31.PlayGameServices.unlockAchievement(ACH_1);
        }
        if (PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels) >= 15)
        {
            Prime31.PlayGameServices.unlockAchievement(ACH_2);
        }
        if (PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels) >= 25)
        {
            Prime31.PlayGameServices.unlockAchievement(ACH_3);
        }
        if (PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels) >= 30)
        {
            Prime31.PlayGameServices.unlockAchievement(ACH_4);
        }
        // Unlocks once the unlocked count reaches the configured total number of levels.
        if (PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels) >= GlobalVariables.iTotalLevels)
        {
            Prime31.PlayGameServices.unlockAchievement(ACH_5);
        }

        if (PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels) >= 6)
        {
            Prime31.PlayGameServices.unlockAchievement(ACH_6);
        }

        if (PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels) >= 21)
        {
            Prime31.PlayGameServices.unlockAchievement(ACH_7);
        }

        if (PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels) >= 31)
        {
            Prime31.PlayGameServices.unlockAchievement(ACH_8);
        }

        if (PlayerPrefs.GetInt(GlobalVariables.sTotalStarsGained) >= 10)
        {
            Prime31.PlayGameServices.unlockAchievement(ACH_9);
        }
        if (PlayerPrefs.GetInt(GlobalVariables.sTotalStarsGained) >= 50)
        {
            Prime31.PlayGameServices.unlockAchievement(ACH_10);
        }
        if (PlayerPrefs.GetInt(GlobalVariables.sTotalStarsGained) >= 80)
        {
            Prime31.PlayGameServices.unlockAchievement(ACH_11);
        }
        // Experience comes from a static field on GamePlayManager, not from PlayerPrefs.
        if (GamePlayManager.GainedXp >= 1000)
        {
            Prime31.PlayGameServices.unlockAchievement(ACH_12);
        }
        if (GamePlayManager.GainedXp >= 5000)
        {
            Prime31.PlayGameServices.unlockAchievement(ACH_13);
        }

        if (GamePlayManager.GainedXp >= 10000)
        {
            Prime31.PlayGameServices.unlockAchievement(ACH_14);
        }

        // Unlocks when every available train is unlocked.
        if (PlayerPrefs.GetInt(GlobalVariables.sTotalTrainsUnlocked) >= GlobalVariables.iTotalTrainsAvalaiable)
        {
            Prime31.PlayGameServices.unlockAchievement(ACH_15);
        }
    }

    public static void checkResqueAndBlockersAchievements()
    {

    }

    public static void ShowSavedGames()
    {
        Prime31.PlayGameServices.showSavedGames();
    }

    public static void SaveMyDataSavedGames()
    {
        string sendData = string.Empty;
        // Appends the star count of levels 0 to unlocked minus 1 with no separator. For example,
        // stars 3, 2 and 1 give "321".
        for (int i = 0; i < PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels); i++)
        {
            sendData = sendData + PlayerPrefs.GetInt(GlobalVariables.sStarsGainedInEachLevel + i.ToString());

        }
        // The format is levels_coins_trains_stars, and a missing key reads as 1. For example,
        // "3_120_2_321". With no saved level count the loop above reads 0 and adds nothing, but
        // this header still writes 1.
        string sFinalData = PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels, 1) + "_" + PlayerPrefs.GetInt(GlobalVariables.sTotalCoinsAvaliable, 1)
            + "_" + PlayerPrefs.GetInt(GlobalVariables.sTotalTrainsUnlocked, 1) + "_" + sendData;

        // The string is encoded as UTF-8 bytes because saveGame takes a byte array.
        byte[] sendDataByte = System.Text.Encoding.UTF8.GetBytes(sFinalData);
        Prime31.PlayGameServices.saveGame(sendDataByte);
    }
}
