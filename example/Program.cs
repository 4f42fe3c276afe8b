/*
 * Builds the level selection scene in memory and plays the engine's part in starting it.
 * LoadLevelSelection adds the level and train handlers, fills their lock-image arrays with counts
 * from GlobalVariables, adds GSConfig, AndroidInApps and a loading animation, then sends Start.
 * The static fields keep the components from the latest load, so Main and the tests can inspect
 * them. Main loads once, shows and hides the loading wheel, runs the achievement check and the
 * save, then prints the prefs and service state.
 */
using System;
using System.Linq;
using UnityEngine;

// Unity's part in the game: loads the LevelSelection scene built from the game's scripts and sends Start, as the engine does.
public static class Program
{
	public static LevelSelectionHandler levels;
	public static TrainSelectionHandler trains;
	public static AsyncLevelLoadingAnim loading;

	public static void LoadLevelSelection()
	{
		// Set before any component is added, so Awake and Start run with this name; the purchase
		// test overwrites it afterwards.
		Application.loadedLevelName = "LevelSelection";
		GameObject scene = new GameObject();
		levels = scene.AddComponent<LevelSelectionHandler>();
		// AddComponent has already run Awake, so only Start sees these arrays: 35 level images and
		// 10 train images, all active when created.
		levels.lockImages = Images(GlobalVariables.iTotalLevels);
		trains = scene.AddComponent<TrainSelectionHandler>();
		trains.lockImages = Images(GlobalVariables.iTotalTrainsAvalaiable);
		scene.AddComponent<GSConfig>();
		scene.AddComponent<AndroidInApps>();
		// The loading animation sits on its own object, so the scene's SendMessage never reaches
		// it; it gets its own Start call below.
		loading = new GameObject().AddComponent<AsyncLevelLoadingAnim>();
		loading.wheel = new GameObject();
		loading.wheel.SetActive(false);
		// Calls Start on each scene component in the order it was added, skipping any that has
		// none.
		scene.SendMessage("Start");
		loading.gameObject.SendMessage("Start");
	}

	static GameObject[] Images(int count)
	{
		return Enumerable.Range(0, count).Select(i => new GameObject()).ToArray();
	}

	/// <summary>
	/// Counts the active images, so 35 untouched level images give 35.
	/// </summary>
	public static int Showing(GameObject[] images)
	{
		return images.Count(image => image.activeSelf);
	}

	static void Main()
	{
		LoadLevelSelection();
		loading.showme();
		Console.WriteLine("loading wheel shown: " + loading.wheel.activeSelf + ", tweens: " + string.Join(", ", iTween.played.Select(tween => tween.Item1)));
		loading.hideme();
		Console.WriteLine("loading wheel shown: " + loading.wheel.activeSelf + ", kept across scene loads: " + UnityEngine.Object.keptOnLoad.Contains(loading.gameObject));
		// Neither call needs the scene; both read the prefs as they stand at this point.
		GSConfig.CheckAchievments();
		GSConfig.SaveMyDataSavedGames();
		Console.WriteLine("NoAdsBuy: " + PlayerPrefs.GetInt("NoAdsBuy"));
		Console.WriteLine("unlocked levels: " + PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels, 1) + ", level lock images showing: " + Showing(levels.lockImages));
		Console.WriteLine("unlocked trains: " + PlayerPrefs.GetInt(GlobalVariables.sTotalTrainsUnlocked, 1) + ", train lock images showing: " + Showing(trains.lockImages));
		Console.WriteLine("objCollectedCount: " + string.Join(",", PlayerPrefsX.GetIntArray("objCollectedCount")));
		Console.WriteLine("signed in: " + GSConfig.isSignG + ", achievements unlocked: " + Prime31.PlayGameServices.unlockedAchievements.Count);
		Console.WriteLine("saved game: " + System.Text.Encoding.UTF8.GetString(Prime31.PlayGameServices.savedGame));
	}
}
