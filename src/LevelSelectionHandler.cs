/*
 * Hides the lock image of each unlocked level and shows the rest, reading the count from
 * PlayerPrefs. Awake publishes the latest component through Instance.
 */
using UnityEngine;

public class LevelSelectionHandler : MonoBehaviour
{
    public static LevelSelectionHandler Instance;

    public GameObject[] lockImages;

    void Awake()
    {
        Instance = this;
    }

    public void SetLockForImages()
    {
        int unlockedLevels = PlayerPrefs.GetInt(GlobalVariables.sTotalUnlockedLevels, 1);
        for (int i = 0; i < lockImages.Length; i++)
        {
            // With no count saved the default of 1 hides only image 0; with 5 unlocked, images 0
            // to 4 are hidden.
            lockImages[i].SetActive(i >= unlockedLevels);
        }
    }
}
