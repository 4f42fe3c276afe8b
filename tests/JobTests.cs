/*
 * Tests scene start, purchases, the loading wheel, collected counts, sign-in, achievements and the
 * saved game through the same static state the program uses. xUnit builds a new instance for each
 * test, so the constructor wipes that state before each one. Tests that need the components load
 * the scene themselves.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Prime31;
using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one at a time, in this one class, each from wiped prefs and an empty store.
public class JobTests
{
	readonly StringWriter log = new StringWriter();

	public JobTests()
	{
		PlayerPrefs.DeleteAll();
		GoogleIAB.owned.Clear();
		PlayGameServices.unlockedAchievements.Clear();
		GamePlayManager.GainedXp = 0;
		// Eighteen zeros, the length the collected-counts test saves and reads back.
		GSConfig.objCollectList = new int[18];
		// Everything later written to the console, Debug.Log included, lands in log for the text
		// checks.
		Console.SetOut(log);
	}

	[Fact]
	public void BillingStartRestoresOwnedPurchases()
	{
		Program.LoadLevelSelection();
		// With nothing owned, the start's inventory query is expected to report no purchases and
		// four skus.
		Assert.Contains("total purchases: 0, total skus: 4", log.ToString());
		Assert.Equal(0, PlayerPrefs.GetInt("NoAdsBuy"));

		// The purchase stays in the owned list across the prefs wipe, so the second load's query
		// alone is expected to restore all 35 levels.
		GoogleIABManager.purchaseSucceeded("com.example.traingame.unlockalllevels");
		PlayerPrefs.DeleteAll();
		Program.LoadLevelSelection();
		Assert.Equal(35, PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels));
	}

	/// <summary>
	/// Expected columns: NoAdsBuy, unlocked levels, unlocked trains, level locks showing, train
	/// locks showing; in the Game scene the level locks stay at 35, and an unknown id changes
	/// nothing.
	/// </summary>
	[Theory]
	[InlineData("com.example.traingame.noads", "LevelSelection", 1, 0, 0, 35, 10)]
	[InlineData("com.example.traingame.unlockalllevels", "LevelSelection", 0, 35, 0, 0, 10)]
	[InlineData("com.example.traingame.unlockalllevels", "Game", 0, 35, 0, 35, 10)]
	[InlineData("com.example.traingame.unlockalltrains", "LevelSelection", 0, 0, 10, 35, 0)]
	[InlineData("com.example.traingame.unlockalllevelstrains", "LevelSelection", 0, 35, 10, 0, 0)]
	[InlineData("com.example.traingame.unlockalllevelstrains", "Game", 0, 35, 10, 35, 0)]
	[InlineData("com.example.traingame.unknown", "LevelSelection", 0, 0, 0, 35, 10)]
	public void PurchaseSucceededUnlocksWhatItBought(string productId, string scene, int noAds, int levels, int trains, int levelLocks, int trainLocks)
	{
		Program.LoadLevelSelection();
		// Set after loading, so Start ran under LevelSelection and only the purchase handling sees
		// this name.
		Application.loadedLevelName = scene;
		GoogleIABManager.purchaseSucceeded(productId);
		Assert.Equal(new[] { noAds, levels, trains, levelLocks, trainLocks }, new[] { PlayerPrefs.GetInt("NoAdsBuy"),
			PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels), PlayerPrefs.GetInt(GlobalVariables.sTotalTrainsUnlocked),
			Program.Showing(Program.levels.lockImages), Program.Showing(Program.trains.lockImages) });
	}

	[Fact]
	public void PurchaseFailedAsksTheStoreAgain()
	{
		Program.LoadLevelSelection();
		GoogleIABManager.purchaseSucceeded("com.example.traingame.unlockalltrains");
		PlayerPrefs.DeleteAll();
		// Prefs are wiped but the trains purchase is still owned, so a failure is expected to ask
		// the store again and restore 10 trains.
		GoogleIABManager.purchaseFailed("declined", 1);
		Assert.Equal(10, PlayerPrefs.GetInt(GlobalVariables.sTotalTrainsUnlocked));
	}

	[Fact]
	public void LoadingWheelIsShownThenHidden()
	{
		Program.LoadLevelSelection();
		// Cleared after loading so only the tweens from showme are counted.
		iTween.played.Clear();
		Program.loading.showme();
		Assert.True(Program.loading.wheel.activeSelf);
		Assert.Equal(new[] { "RotateBy", "FadeTo", "FadeTo" }, iTween.played.Select(tween => tween.Item1));
		Assert.All(iTween.played, tween => Assert.Same(Program.loading.wheel, tween.Item2));
		// The third tween, the second fade, is expected to end fully opaque.
		Assert.Equal(1f, iTween.played[2].Item3["alpha"]);
		Program.loading.hideme();
		Assert.False(Program.loading.wheel.activeSelf);
		Assert.Contains(Program.loading.gameObject, UnityEngine.Object.keptOnLoad);
	}

	[Fact]
	public void CollectedCountsAreSavedThenLoaded()
	{
		Program.LoadLevelSelection();
		// An unset key would read back as an empty array, so the 18 zeros show that loading saved
		// the list.
		Assert.Equal(new int[18], PlayerPrefsX.GetIntArray("objCollectedCount"));
		int[] counts = Enumerable.Range(1, 18).ToArray();
		PlayerPrefsX.SetIntArray("objCollectedCount", counts);
		// The second load is expected to read the saved values 1 to 18 back into the list.
		Program.LoadLevelSelection();
		Assert.Equal(counts, GSConfig.objCollectList);
	}

	[Fact]
	public void SignInStateFollowsTheService()
	{
		Program.LoadLevelSelection();
		Assert.False(GSConfig.isSignG);
		PlayGameServices.authenticationSucceeded("player");
		Assert.True(GSConfig.isSignG);
		// Sign-in fails on this machine, so the flag is expected to drop even after an earlier
		// success.
		PlayGameServices.authenticate();
		Assert.False(GSConfig.isSignG);
	}

	[Fact]
	public void AchievementsUnlockAtTheirThresholds()
	{
		// No scene is loaded: the check works from prefs alone, and 5 levels with 9 stars are
		// expected to unlock only the first achievement.
		PlayerPrefs.SetInt(GlobalVariables.sTotalUnlockedLevels, 5);
		PlayerPrefs.SetInt(GlobalVariables.sTotalStarsGained, 9);
		GSConfig.CheckAchievments();
		Assert.Equal(new[] { GSConfig.ACH_1 }, PlayGameServices.unlockedAchievements);

		PlayGameServices.unlockedAchievements.Clear();
		PlayerPrefs.SetInt(GlobalVariables.sTotalUnlockedLevels, 35);
		PlayerPrefs.SetInt(GlobalVariables.sTotalStarsGained, 80);
		PlayerPrefs.SetInt(GlobalVariables.sTotalTrainsUnlocked, 10);
		GamePlayManager.GainedXp = 10000;
		GSConfig.CheckAchievments();
		// With every count at its top, all 15 are expected, in order.
		Assert.Equal(Enumerable.Range(1, 15).Select(i => "ACHIEVEMENT_ID_" + i + "_PLACEHOLDER"), PlayGameServices.unlockedAchievements);
	}

	[Fact]
	public void SavedGameHoldsLevelsCoinsTrainsAndStars()
	{
		PlayerPrefs.SetInt(GlobalVariables.sTotalUnlockedLevels, 3);
		PlayerPrefs.SetInt(GlobalVariables.sTotalCoinsAvaliable, 120);
		PlayerPrefs.SetInt(GlobalVariables.sTotalTrainsUnlocked, 2);
		for (int i = 0; i < 3; i++)
			PlayerPrefs.SetInt(GlobalVariables.sStarsGainedInEachLevel + i, 3 - i);
		GSConfig.SaveMyDataSavedGames();
		// Levels, coins and trains joined by underscores, then the stars of levels 0 to 2, which
		// are 3, 2 and 1, with no separator between them.
		Assert.Equal(Encoding.UTF8.GetBytes("3_120_2_321"), PlayGameServices.savedGame);
		GSConfig.ShowSavedGames();
		Assert.Contains("saved games list shown", log.ToString());
	}
}
