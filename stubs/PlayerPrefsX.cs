// Replacement for the PlayerPrefsX add-on: an int array kept in PlayerPrefs, its length under the key and each value under the key and its index.
using UnityEngine;

public class PlayerPrefsX
{
	public static void SetIntArray(string key, int[] intArray)
	{
		PlayerPrefs.SetInt(key, intArray.Length);
		for (int i = 0; i < intArray.Length; i++)
			PlayerPrefs.SetInt(key + "_" + i, intArray[i]);
	}

	public static int[] GetIntArray(string key)
	{
		int[] intArray = new int[PlayerPrefs.GetInt(key)];
		for (int i = 0; i < intArray.Length; i++)
			intArray[i] = PlayerPrefs.GetInt(key + "_" + i);
		return intArray;
	}
}
