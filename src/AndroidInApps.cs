/*
 * Grants in-app purchases on Android and restores them at startup. Start initialises the billing
 * plugin, subscribes the handlers to its events and queries the inventory for the four product
 * ids. A successful purchase and each owned item found by the inventory query go through the same
 * product-id checks, which write unlock values to PlayerPrefs and refresh any selection screen
 * that is open. A failed purchase runs the inventory query again, so anything already owned is
 * applied again through the inventory handler.
 */
using UnityEngine;
using System.Collections.Generic;

public class AndroidInApps : MonoBehaviour
{
    /// <summary>
    /// Set in Start to the running instance, so other code can reach this component through the
    /// class.
    /// </summary>
    public static AndroidInApps obj;

    // Use this for initialization
    void Start()
    {

        // The static reference is only valid after Start has run.
        obj = this;
        // on Android you can call init here since it is No-op on iOS
        var key = "YOUR_GOOGLE_PLAY_LICENSE_PUBLIC_KEY";
        Prime31.GoogleIAB.init(key);

        //set it up just to catch events so we can see if the purchases were successful
        Prime31.GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        Prime31.GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
        Prime31.GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        Prime31.GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;

        // These ids must match the ids checked in both handlers below, or an owned item would
        // never be granted.
        string[] skus = new string[] { "com.example.traingame.noads", "com.example.traingame.unlockalllevels", "com.example.traingame.unlockalltrains", "com.example.traingame.unlockalllevelstrains" };
        Prime31.GoogleIAB.queryInventory(skus);
    }

    void purchaseSucceededEvent(Prime31.GooglePurchase purchase)
    {
        // Each check is a separate if, so one product id can run only its own block.
        if (purchase.productId == "com.example.traingame.noads")
        {
            PlayerPrefs.SetInt("NoAdsBuy", 1);
        }

        if (purchase.productId == "com.example.traingame.unlockalllevels")
        {
            // Stores the total level count as the unlocked count, so every level reads as
            // unlocked.
            PlayerPrefs.SetInt(GlobalVariables.sTotalUnlockedLevels, GlobalVariables.iTotalLevels);
            // The level screen is refreshed only when that scene is loaded; in other scenes the
            // saved value is enough.
            if (Application.loadedLevelName == "LevelSelection")
            {
                LevelSelectionHandler.Instance.SetLockForImages();
            }
        }

        if (purchase.productId == "com.example.traingame.unlockalltrains")
        {
            PlayerPrefs.SetInt(GlobalVariables.sTotalTrainsUnlocked, GlobalVariables.iTotalTrainsAvalaiable);
            TrainSelectionHandler.Instance.UnlockAllTrains();
        }
        // The bundle grants both the level unlock and the train unlock from the two blocks above.
        if (purchase.productId == "com.example.traingame.unlockalllevelstrains")
        {
            PlayerPrefs.SetInt(GlobalVariables.sTotalUnlockedLevels, GlobalVariables.iTotalLevels);
            PlayerPrefs.SetInt(GlobalVariables.sTotalTrainsUnlocked, GlobalVariables.iTotalTrainsAvalaiable);
            TrainSelectionHandler.Instance.UnlockAllTrains();
            if (Application.loadedLevelName == "LevelSelection")
            {
                LevelSelectionHandler.Instance.SetLockForImages();
            }
        }
    }

    void purchaseFailedEvent(string error, int errorcode)
    {
        // Same id list as in Start.
        string[] skus = new string[] { "com.example.traingame.noads", "com.example.traingame.unlockalllevels", "com.example.traingame.unlockalltrains", "com.example.traingame.unlockalllevelstrains" };
        Prime31.GoogleIAB.queryInventory(skus);
    }

    void queryInventoryFailedEvent(string error)
    {
    }

    /// <summary>
    /// Repeats the grant logic of purchaseSucceededEvent for each owned purchase, so any change to
    /// one must be copied to the other.
    /// </summary>
    void queryInventorySucceededEvent(List<Prime31.GooglePurchase> purchases, List<Prime31.GoogleSkuInfo> skus)
    {
        // Logs the owned-purchase and product-info counts; for example, with two items owned and
        // four products listed it prints 2 and 4.
        Debug.Log(string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
        Prime31.Utils.logObject(purchases);
        Prime31.Utils.logObject(skus);
        foreach (Prime31.GooglePurchase purchase in purchases)
        {
            if (purchase.productId == "com.example.traingame.noads")
            {
                PlayerPrefs.SetInt("NoAdsBuy", 1);
            }

            if (purchase.productId == "com.example.traingame.unlockalllevels")
            {
                PlayerPrefs.SetInt(GlobalVariables.sTotalUnlockedLevels, GlobalVariables.iTotalLevels);
                if (Application.loadedLevelName == "LevelSelection")
                {
                    LevelSelectionHandler.Instance.SetLockForImages();
                }
            }

            if (purchase.productId == "com.example.traingame.unlockalltrains")
            {
                PlayerPrefs.SetInt(GlobalVariables.sTotalTrainsUnlocked, GlobalVariables.iTotalTrainsAvalaiable);
                TrainSelectionHandler.Instance.UnlockAllTrains();
            }
            if (purchase.productId == "com.example.traingame.unlockalllevelstrains")
            {
                PlayerPrefs.SetInt(GlobalVariables.sTotalUnlockedLevels, GlobalVariables.iTotalLevels);
                PlayerPrefs.SetInt(GlobalVariables.sTotalTrainsUnlocked, GlobalVariables.iTotalTrainsAvalaiable);
                TrainSelectionHandler.Instance.UnlockAllTrains();
                if (Application.loadedLevelName == "LevelSelection")
                {
                    LevelSelectionHandler.Instance.SetLockForImages();
                }
            }
        }
    }
}
