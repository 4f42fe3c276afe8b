// Stand-in for the Google Play game services, a sign-in service that is not rebuilt. This machine has no Google account:
// sign-in fails unless a test's own call delivers its success. Unlocked achievements and the saved game's bytes are kept here.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class PlayGameServices
	{
		public static event Action<string> authenticationSucceededEvent;
		public static event Action<string> authenticationFailedEvent;

		public static readonly List<string> unlockedAchievements = new List<string>();
		public static byte[] savedGame;

		public static void authenticate()
		{
			authenticationFailedEvent?.Invoke("no Google account");
		}

		// For a test's own call only: the service's answer to a sign-in that worked.
		public static void authenticationSucceeded(string param)
		{
			authenticationSucceededEvent?.Invoke(param);
		}

		public static void unlockAchievement(string achievementId)
		{
			unlockedAchievements.Add(achievementId);
		}

		public static void saveGame(byte[] data)
		{
			savedGame = data;
		}

		// The service's own screen: nothing is drawn here.
		public static void showSavedGames()
		{
			Debug.Log("saved games list shown");
		}
	}
}
