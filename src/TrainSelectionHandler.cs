/*
 * Hides every train lock image on UnlockAllTrains, and publishes the latest component through
 * Instance on Awake.
 */
using UnityEngine;

public class TrainSelectionHandler : MonoBehaviour
{
    public static TrainSelectionHandler Instance;

    public GameObject[] lockImages;

    void Awake()
    {
        Instance = this;
    }

    public void UnlockAllTrains()
    {
        foreach (GameObject lockImage in lockImages)
        {
            lockImage.SetActive(false);
        }
    }
}
