// Stand-in for the ad and in-app purchase services (AdManager): a plain stand-in kept alive across
// scenes. Ads print one line each; a reward video counts as watched. Purchases answer unpaid:
// UpgradeUnlocked and LevelsUnlocked stay 0 and BuyItem completes no purchase.
using System;
using UnityEngine;

public class AdManager : MonoBehaviour
{
    public enum PageType { InGame, PreLF, LF, LC }

    public static AdManager instance;

    public static int UpgradeUnlocked;
    public static int LevelsUnlocked;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    void OnDisable()
    {
        if (instance == this) instance = null;
    }

    public void RunActions(PageType page, int level, int coins) { Debug.Log("[ads] " + page + " ad for level " + level); }

    public void ShowRatePopUp() { Debug.Log("[ads] rate popup"); }

    public void ShowMoreGames() { Debug.Log("[ads] more games"); }

    public void ShowRewardVideoWithCallback(Action<bool> callback)
    {
        Debug.Log("[ads] reward video watched");
        callback(true);
    }

    public void BuyItem(int item, bool consumable) { Debug.Log("[store] purchase of item " + item + " not completed (unpaid)"); }
}
