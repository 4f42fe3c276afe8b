/// <summary>
/// Names the PlayerPrefs keys for unlocked levels, unlocked trains, total stars, coins and stars
/// per level, the last used with a level index appended, and fixes 35 levels and 10 trains.
/// </summary>
public class GlobalVariables
{
    public static string sTotalUnlockedLevels = "TotalUnlockedLevels";
    public static string sTotalTrainsUnlocked = "TotalTrainsUnlocked";
    public static string sTotalStarsGained = "TotalStarsGained";
    public static string sTotalCoinsAvaliable = "TotalCoinsAvaliable";
    public static string sStarsGainedInEachLevel = "StarsGainedInEachLevel";

    public static int iTotalLevels = 35;
    public static int iTotalTrainsAvalaiable = 10;
}
